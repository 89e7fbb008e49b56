using UnityEngine;

// Token: 0x0200019F RID: 415
public class ClownController : AnimationPlayer
{
	// Token: 0x06000D97 RID: 3479 RVA: 0x00192A73C File Offset: 0x00192A73C
	protected override float hit(ShootResult sr, ShootData data, int life)
	{
		// Every hit reports 0, whatever the shoot result, shot data or remaining life, so callers
		// of hit get no per-hit value from the clown.
		return 0f;
	}

	// Token: 0x06000D98 RID: 3480 RVA: 0x00192A82C File Offset: 0x00192A82C
	private void Update()
	{
	}

	// Token: 0x06000D99 RID: 3481 RVA: 0x00192A8F8 File Offset: 0x00192A8F8
	protected override float death(ShootResult sr, ShootData data)
	{
		// Death also reports 0, so a finishing shot returns the same value as any other hit.
		return 0f;
	}

	// Token: 0x04000ECD RID: 3789
	public float SwingTime = 0.05f;

	// Token: 0x04000ECE RID: 3790
	public Animator anim;

	// Token: 0x04000ECF RID: 3791
	private bool isEjected;

	// Token: 0x04000ED0 RID: 3792
	public Collider boxCol;

	// Token: 0x04000ED1 RID: 3793
	public Collider bellyCol;

	// Token: 0x04000ED2 RID: 3794
	public Rigidbody bottomRigi;

	// Token: 0x04000ED3 RID: 3795
	public Collider anniuCol;

	// Token: 0x04000ED4 RID: 3796
	private bool mIsOpenBox;

	// Token: 0x04000ED5 RID: 3797
	private float mLastUpdateTime;

	// Token: 0x04000ED6 RID: 3798
	private bool mJump;

	// Token: 0x04000ED7 RID: 3799
	private float delayUpdate;
}
