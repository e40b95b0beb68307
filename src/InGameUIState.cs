/*
 * Which in-game UI applies: the play page (0, the default) or the boss UI.
 */
using ProtoBuf;


public enum InGameUIState
{
    GamePlayPage = 0,
    BossGameUI = 1
}
