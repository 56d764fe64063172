// Stand-in for CodeProject.CRC32, the outside class that GXT.SearchItem uses: it hands on to the
// Crc32.NET package, whose ComputeHash gives the standard CRC-32, most significant byte first.
namespace CodeProject
{
	public class CRC32 : Force.Crc32.Crc32Algorithm
	{
	}
}
