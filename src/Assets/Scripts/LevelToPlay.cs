/*
 * Static count of unlocked levels, starting at one, shared by all scripts.
 */
using UnityEngine;

public class LevelToPlay : MonoBehaviour
{
    public static int NoOfLevelsUnlocked = 1;
}
