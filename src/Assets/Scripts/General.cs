/*
 * Counters shared across scripts and scenes, reset by UIController.Start.
 */
using UnityEngine;

public static class General
{

    public static int numVar;
    public static int numTraza;
}
