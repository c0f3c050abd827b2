using UnityEngine;

/// <summary>
/// The celebration particles, played on the final screen.
/// </summary>
public class EmitCelebrationParticle : Singleton<EmitCelebrationParticle>
{
    public void EmitTheParticles()
    {
        GetComponent<ParticleEmitter>().Emit();
    }
}
