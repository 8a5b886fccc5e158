/*
 * Static game-wide state: the score starts at 0 and the manager at null until assigned.
 */
using UnityEngine;

public static class TankGame
{
	public static int PlayerScore;
	public static GameManager TankGameManager;
}
