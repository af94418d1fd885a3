// Stand-in for Unibill's initialisation result passed to onBillerReady.
public enum UnibillState
{
	SUCCESS,
	CRITICAL_ERROR
}
