/*
 * Base effect with do-nothing virtual defaults: already ended, zero time.
 */
using UnityEngine;

public class EffectBase : MonoBehaviour
{
	public EffectBase() {}

	public virtual void Kill() {}
	public virtual bool IsEnd() { return true; }
	public virtual void Speed( float speed ) {}
	public virtual float GetTime() { return 0.0f; }
}
