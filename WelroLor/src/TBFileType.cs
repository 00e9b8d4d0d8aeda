/*
 * Holds twelve string fields, each null until assigned; business and bidPrice each have schedule,
 * others and form variants, and technology has an others variant.
 */
namespace WelroLor
{
	public class TBFileType
	{
		public string system;
		public string business_schedule;
		public string business;
		public string business_others;
		public string technology;
		public string technology_others;
		public string bidPrice_schedule;
		public string bidPrice;
		public string bidPrice_others;
		public string bidPrice_form;
		public string business_form;
		public string biddingClear;

		public TBFileType()
		{
		}
	}
}
