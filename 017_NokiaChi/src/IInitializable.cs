namespace Nokia.Chi
{
	public interface IInitializable
	{
		void Initialize();
	}
}
