// Stand-in for the fighting engine (UFE), which is not rebuilt: the match settings the scripts read,
// and the call that starts the fight, which only says that it was made.
using UnityEngine;

public enum GameMode
{
    VersusMode,
    TrainingRoom
}

public static class UFE
{
    public static GameMode gameMode;
    public static bool isCpuVsCpu;

    public static void GameBeginning()
    {
        Debug.Log("UFE: the fight begins");
    }
}
