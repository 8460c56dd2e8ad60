/*
 * Declares a contract for a sized byte buffer with two timeout settings.
 */
namespace CoreProgrammer
{
	public interface IMessageWrapper
	{
		int Timeout{	get;	set;}
		int SendTimeout{	get;	set;}
		int Size{	get;	}
		void Clear();
		byte[] GetData();
		int SetData(byte[] data, int size);
	}
}
