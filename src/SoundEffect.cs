using UnityEngine;

/// <summary>
/// Sound effects of a race, on the object tagged SoundEffect. Each effect plays its clip once on the
/// object's AudioSource; the bike's engine loops on motoAudio. Nothing plays while sound is off
/// (GameStatus.GetSoundStatus) or while a purchase dialog has paused it.
/// </summary>
public class SoundEffect : MonoBehaviour {

	public AudioClip boom;
	public AudioClip n2oCollision;
	public AudioClip collision;
	public AudioClip coinsPick;
	public AudioClip gun;
	public AudioClip lunchMissile;
	public AudioClip usedGhost;
	public AudioClip usedMagnet;
	public AudioClip usedN2o;
	public AudioClip speedUp;
	public AudioClip speSceneIO;
	public AudioClip tipsSound;
	public AudioClip skillLaunchFire;
	public AudioClip skillPhantom;
	public AudioClip skillThunder;
	public AudioSource motoAudio;
	bool paused;

	void Play(AudioClip clip)
	{
		if (GameStatus.GetSoundStatus() && !paused) {
			audio.PlayOneShot(clip);
		}
	}

	public void Boom() { Play(boom); }
	public void N2oCollision() { Play(n2oCollision); }
	public void Collision() { Play(collision); }
	public void CoinsPick() { Play(coinsPick); }
	public void Gun() { Play(gun); }
	public void LunchMissile() { Play(lunchMissile); }
	public void UsedGhost() { Play(usedGhost); }
	public void UsedMagnet() { Play(usedMagnet); }
	public void UsedN2o() { Play(usedN2o); }
	public void SpeedUp() { Play(speedUp); }
	public void SpeSceneIO() { Play(speSceneIO); }
	public void TipsSound() { Play(tipsSound); }
	public void SkillLaunchFire() { Play(skillLaunchFire); }
	public void SkillPhantom() { Play(skillPhantom); }
	public void SkillThunder() { Play(skillThunder); }

	/// <summary>Called every frame by the bike: keeps the engine loop playing, or stopped while sound is off or paused.</summary>
	public void PlayMotoSound()
	{
		if (GameStatus.GetSoundStatus() && !paused) {
			if (!motoAudio.isPlaying) {
				motoAudio.loop = true;
				motoAudio.Play();
			}
		} else if (motoAudio.isPlaying) {
			motoAudio.Stop();
		}
	}

	public void PauseSound()
	{
		paused = true;
		motoAudio.Pause();
	}

	public void ReplaySound()
	{
		paused = false;
	}
}
