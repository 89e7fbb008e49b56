namespace ixdato
{
	// Base of a CSV row type: its [CSVInfo] properties are the columns CSVHelper reads and writes.
	public class CSVDataBase
	{
	}
}
