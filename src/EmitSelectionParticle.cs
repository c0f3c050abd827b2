using UnityEngine;

/// <summary>
/// The selection particles, played when the chooser's Next is pressed.
/// </summary>
public class EmitSelectionParticle : Singleton<EmitSelectionParticle>
{
    public void EmitTheParticles()
    {
        GetComponent<ParticleEmitter>().Emit();
    }
}
