namespace AmplifyMotion
{
	// Token: 0x020003FE RID: 1022
	public enum Quality
	{
		// Token: 0x0400200B RID: 8203
		Mobile,
		// Token: 0x0400200C RID: 8204
		Standard,
		// Token: 0x0400200D RID: 8205
		Standard_SM3,
		// Token: 0x0400200E RID: 8206
		SoftEdge_SM3
	}
}
