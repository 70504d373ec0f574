/// <summary>
/// Talk kinds, numbered implicitly from Birth as 0 through BossFail as 5.
/// </summary>
public enum TalkType
{
	Birth,
	Angry,
	Beat,
	Confuse,
	Laugh,
	BossFail,
}
