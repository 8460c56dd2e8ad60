namespace Nokia.Chi
{
	public interface IReleasable
	{
		void Release();
	}
}
