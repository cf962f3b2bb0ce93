using UnityEngine;

/// <summary>
/// The particles that a selected character bursts.
/// </summary>
[RequireComponent(typeof(ParticleEmitter))]
public class EmitSelectionParticle : MonoBehaviour {

	public static EmitSelectionParticle Instance;

	void Awake () {
		Instance = this;
	}

	public void EmitTheParticles () {
		GetComponent<ParticleEmitter>().Emit();
	}
}
