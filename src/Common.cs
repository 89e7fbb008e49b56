// The game's shared UI helpers (files reach them with `using static Common;`).
public static class Common
{
}
