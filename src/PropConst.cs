// Prop ids.
public static class PropConst
{
    public static class FruitIds
    {
        /// <summary>
        /// The first fruit prop's id; being a const, its value is compiled into every caller.
        /// </summary>
        public const int first = 1;
    }
}
