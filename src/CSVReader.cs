/// <summary>
/// Splits CSV text into one flat array of fields: commas and line ends both separate fields.
/// </summary>
public static class CSVReader
{
	public static string[] SplitCsvLine (string text)
	{
		return text.Replace ("\r\n", "\n").TrimEnd ('\n').Split (',', '\n');
	}
}
