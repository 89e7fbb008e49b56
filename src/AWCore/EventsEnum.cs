namespace AWCore
{
	// Token: 0x020004DB RID: 1243
	public class EventsEnum
	{
		// Token: 0x0400238A RID: 9098
		public const string STARTUP = "startup";
	}
}
