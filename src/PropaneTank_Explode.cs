/*
 * Unity component holding Inspector-assigned references to an intact and an exploding tank object,
 * an animation clip and explosion effects, with private timing floats; Update runs each frame but
 * executes nothing.
 */
using UnityEngine;

public class PropaneTank_Explode : MonoBehaviour
{
	private void Update()
	{
	}

	public GameObject PropaneTank;

	public GameObject PropaneTankExplode;

	public AnimationClip PropaneTankExplodeAnim;

	public ParticleSystem ExplodeVideoParticles;

	public ParticleSystem ExplodeVideoParticles_Ground;

	public ParticleSystem SmokeParticles;

	public ParticleSystem SparkParticles;

	public Light ExplodeLight;

	public AudioSource ExplodeAudio;

	public GameObject ScorchMark;

	private float fadeStart;

	private float fadeEnd;

	private float fadeTime;

	private float t;

	private float pauseTime;
}
