/*
 * Holds the music source and the effects source, and loads each clip from Resources by enum every
 * time it plays. The enabled flags work through volume: disabling sets the source volume to 0, and
 * play calls are skipped while a flag is off. Awake registers the static instance that other
 * scripts use.
 */
using UnityEngine;

public enum SFX {
	start, end, goal, kick, miss, swipe, win, lose, button
};

public enum MUSIC {
	matchBackground, gameMusic
};

public class SoundsController : MonoBehaviour {

	public static SoundsController instance;

	public AudioSource MusicSource;
	public AudioSource SoundsSource;

	bool soundsEnabledInternal;
	bool musicEnabledInternal;

	public bool soundsEnabled { 
		get {
			return soundsEnabledInternal;
		} 

		set {
			if (!value) {
				SoundsSource.volume = 0;
			} else {
				SoundsSource.volume = 1;
			}

			soundsEnabledInternal = value;
		}
	}
	public bool musicEnabled { 
		get {
			return musicEnabledInternal;
		} 
		
		set {
			if (!value) {
				MusicSource.volume = 0;
			} else {
				MusicSource.volume = 1;
			}
			
			musicEnabledInternal = value;
		}
	}
	
	private void Awake() {
		instance = this;
		// Both flags start on without touching the source volumes.
		soundsEnabledInternal = true;
		musicEnabledInternal = true;
	}

	public void playSFX(SFX sound) {
		if (soundsEnabled) {
			AudioClip soundClip = null;
			switch (sound) {
			case SFX.end: soundClip = Resources.Load ("Sounds/SFX/end") as AudioClip; break;
			case SFX.goal: soundClip = Resources.Load ("Sounds/SFX/goal") as AudioClip; break;
			case SFX.kick: soundClip = Resources.Load ("Sounds/SFX/kick") as AudioClip; break;
			case SFX.miss: soundClip = Resources.Load ("Sounds/SFX/miss") as AudioClip; break;
			case SFX.start: soundClip = Resources.Load ("Sounds/SFX/start") as AudioClip; break;
			case SFX.swipe: soundClip = Resources.Load ("Sounds/SFX/swipe") as AudioClip; break;
			case SFX.button: soundClip = Resources.Load ("Sounds/SFX/button") as AudioClip; break;
			// Win and lose start after a one-second delay. soundClip is then set to null so the
			// shared Play block below does not restart them.
			case SFX.win: soundClip = Resources.Load ("Sounds/SFX/win") as AudioClip; SoundsSource.clip = soundClip; SoundsSource.PlayDelayed(1); SoundsSource.loop = false; soundClip=null; break;
			case SFX.lose: soundClip = Resources.Load ("Sounds/SFX/lose") as AudioClip; SoundsSource.clip = soundClip; SoundsSource.PlayDelayed(1); SoundsSource.loop = false; soundClip=null; break;

			}
			if (soundClip != null) {
				// There is only one effects source, so a new clip replaces any effect still
				// playing.
				SoundsSource.clip = soundClip;
				SoundsSource.Play();
				SoundsSource.loop = false;
			}
		}
	}

	public void playMusic(MUSIC music) {
		if (musicEnabled) {
			AudioClip musicClip = null;
			switch (music) {
			case MUSIC.matchBackground: musicClip = Resources.Load ("Sounds/Match") as AudioClip; break;
			case MUSIC.gameMusic: musicClip = Resources.Load ("Sounds/Main") as AudioClip; break;
				
			}
			if (musicClip != null) {
				// Assigning a new clip replaces the current music, which then loops.
				MusicSource.clip = musicClip;
				MusicSource.Play();
				MusicSource.loop = true;
			}
		}
	}
}
