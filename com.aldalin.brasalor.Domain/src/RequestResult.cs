/*
 * Carries a request outcome as a code string, an optional message and an untyped result object.
 * The three static properties build a new instance on each read, with code 000, 100 or 900, so
 * setting Message on one never affects another.
 */
namespace com.aldalin.brasalor.Domain
{
	public class RequestResult
	{
		private string _Code;
		private string _Message;
		private object _ResultObject;

		public static RequestResult RequestSuccess
		{
			get { return new RequestResult() { Code = "000" }; }
		}

		public static RequestResult RequestFailed
		{
			get { return new RequestResult() { Code = "100" }; }
		}

		public static RequestResult RequestError
		{
			get { return new RequestResult() { Code = "900" }; }
		}

		public string Code 
		{
			get { return _Code; }
			set { _Code = value; }
		}

		public string Message
		{
			get { return _Message; }
			set { _Message = value; }
		}
	
		public object ResultObject
		{
			get { return _ResultObject; }
			set { _ResultObject = value; }
		}
	}
}
