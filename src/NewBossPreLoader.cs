/*
 * Declares a PreLoadBase subclass that adds no members of its own.
 */
using UnityEngine;

public class NewBossPreLoader : PreLoadBase
{
}
