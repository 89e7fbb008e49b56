// The totals of the stars won: the levels won with one, two and three stars.
public enum DataType
{
    Star1Total,
    Star2Total,
    Star3Total
}
