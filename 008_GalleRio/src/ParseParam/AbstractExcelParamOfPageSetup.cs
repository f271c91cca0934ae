/*
 * Holds a sheet name and an integer alias as plain get/set properties for page-setup parse
 * parameters; derived classes inherit both, with no validation.
 */
namespace GalleRio.ParseParam
{
	internal abstract class AbstractExcelParamOfPageSetup : IFindParseParam
	{
		private string sheetName;
		private int sheetNameAlias;
		public string SheetName
		{
			get
			{
				return this.sheetName;
			}
			set
			{
				this.sheetName = value;
			}
		}
		public int SheetNameAlias
		{
			get
			{
				return this.sheetNameAlias;
			}
			set
			{
				this.sheetNameAlias = value;
			}
		}
	}
}
