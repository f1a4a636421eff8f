/// <summary>
/// Level states; the tests expect Clear once a mission is finished.
/// </summary>
public enum GameStatus {
	defaultStatus,
	Clear
}
