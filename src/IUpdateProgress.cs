/// <summary>
/// Receives progress values and a completion call from a long operation.
/// </summary>
public interface IUpdateProgress
{
	void UpdateProgress(float complete);

	void Completed();
}
