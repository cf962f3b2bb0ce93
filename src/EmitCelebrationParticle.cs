using UnityEngine;

/// <summary>
/// The celebration particles of the final screen.
/// </summary>
[RequireComponent(typeof(ParticleEmitter))]
public class EmitCelebrationParticle : MonoBehaviour {

	public static EmitCelebrationParticle Instance;

	void Awake () {
		Instance = this;
	}

	public void EmitTheParticles () {
		GetComponent<ParticleEmitter>().Emit();
	}
}
