/*
 * A Draw Lines round: lays out a random level on Start and keeps the running flag and the round's
 * timer, which is NoviTajmer's countdown (YesButtonReward holds it while its offer is shown).
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static bool isRunning;
	public Level level = new Level();
	public LevelsManager levelsManager = new LevelsManager();
	public Timer timer = new Timer();

	void Start(){
		RandomLevelGenerator.Generate(level, levelsManager);
		isRunning = true;
	}

	public class Timer {
		bool radio;
		public void Pause(){
			radio = NoviTajmer.tajmerUpaljen;
			NoviTajmer.tajmerUpaljen = false;
		}
		/// <summary>The countdown goes on only if it was running when paused.</summary>
		public void Resume(){
			NoviTajmer.tajmerUpaljen = radio;
		}
	}
}
