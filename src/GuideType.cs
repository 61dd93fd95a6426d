/// <summary>
/// Seven named values, numbered 0 to 6 in declaration order.
/// </summary>
public enum GuideType {
	start,
	fingerMoveAnimation,
	fingerUp,
	fingerUpAnimation,
	getProp,
	nextText,
	useBombSkill
}
