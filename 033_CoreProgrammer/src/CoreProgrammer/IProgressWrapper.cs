/*
 * Declares a callback that receives a current count alongside a total.
 */
namespace CoreProgrammer
{
	public interface IProgressWrapper
	{
		void SendProgress(int total, int current);
	}
}
