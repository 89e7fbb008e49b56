namespace VELVEREN.Missing
{
	// Token: 0x02000476 RID: 1142
	public enum Render_Enum
	{
		// Token: 0x04002198 RID: 8600
		Mesh_Render,
		// Token: 0x04002199 RID: 8601
		Skinned_Mesh_Render
	}
}
