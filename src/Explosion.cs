/*
 * Unity component that holds Inspector-assigned references to an explosion's particle systems,
 * light, audio source and scorch object, plus private float timing fields; its per-frame Update
 * executes nothing.
 */
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200000D")]
public class Explosion : MonoBehaviour
{
	private void Update()
	{
	}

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
