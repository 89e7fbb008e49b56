namespace ByteDance.Union
{
	// Token: 0x02000291 RID: 657
	public enum AdOrientation
	{
		// Token: 0x040016DB RID: 5851
		Vertical,
		// Token: 0x040016DC RID: 5852
		Horizontal
	}
}
