/// <summary>
/// The three stars of a level, in the order of ResultsController's star slots; the names are the
/// keys of LevelCard.StarsDictionary.
/// </summary>
public enum StarsEnum
{
	Level,
	Bounces,
	Tries,
}
