namespace AWCore
{
	// Token: 0x020004DD RID: 1245
	public interface ITask
	{
		// Token: 0x0600295B RID: 10587
		void Run();
	}
}
