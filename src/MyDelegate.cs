/*
 * Callback delegate that receives a Hashtable and returns nothing.
 */
using System.Collections;

public delegate void DelegatePesponse(Hashtable ht2);
