/*
 * Holds four string fields for one file, each null until assigned.
 */
namespace WelroLor
{
	public class DecryptTBFilesInfo
	{
		public string FileName;
		public string FileTrueName;
		public string FileId;
		public string FileType;

		public DecryptTBFilesInfo()
		{
		}
	}
}
