// Stand-in for the iOS native plugin: the result of a request.
public class ISN_Result
{
	public bool IsSucceeded;

	public ISN_Result(bool succeeded)
	{
		IsSucceeded = succeeded;
	}
}
