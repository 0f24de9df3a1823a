using System.IO;
using System.IO.Compression;

/// <summary>
/// Gzip for the request bodies that SocketClass sends.
/// </summary>
public class CompressionHelper
{
	public static byte[] Compress(byte[] pData)
	{
		MemoryStream tStream = new MemoryStream();
		using (GZipStream tZip = new GZipStream(tStream, CompressionMode.Compress))
		{
			tZip.Write(pData, 0, pData.Length);
		}
		return tStream.ToArray();
	}
}
