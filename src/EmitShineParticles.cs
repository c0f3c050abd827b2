using UnityEngine;

/// <summary>
/// The shine particles, played when a tool or step is done.
/// </summary>
public class EmitShineParticles : Singleton<EmitShineParticles>
{
    public void EmitTheParticles()
    {
        GetComponent<ParticleEmitter>().Emit();
    }
}
