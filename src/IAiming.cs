// Token: 0x020001D3 RID: 467
[global::Il2CppDummyDll.Token(Token = "0x20001D3")]
public interface IAiming
{
	// Token: 0x06000F7B RID: 3963
	[global::Il2CppDummyDll.Token(Token = "0x6000F7B")]
	float getRadio(float minradio, float maxradio, float clamp, float radius, float distance);
}
