namespace VELVEREN.Missing
{
	// Token: 0x02000478 RID: 1144
	public class Target_Missing_Mesh
	{
		// Token: 0x0400219D RID: 8605
		public string mesh_asset_file;

		// Token: 0x0400219E RID: 8606
		public string mesh_asset_name;
	}
}
