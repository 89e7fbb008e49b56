namespace AmplifyMotion
{
	// Token: 0x020003FF RID: 1023
	public enum ObjectType
	{
		// Token: 0x04002010 RID: 8208
		None,
		// Token: 0x04002011 RID: 8209
		Solid,
		// Token: 0x04002012 RID: 8210
		Skinned,
		// Token: 0x04002013 RID: 8211
		Cloth,
		// Token: 0x04002014 RID: 8212
		Particle
	}
}
