/*
 * A StringWriter that reports the encoding it was given, or UTF-8 by default, instead of
 * StringWriter's usual UTF-16.
 */
using System.Text;

namespace VELRITIX.AccessDevice.Attributes {
	internal class EncodingStringWriter : System.IO.StringWriter {
		private readonly Encoding encoding = Encoding.UTF8;

		public EncodingStringWriter(Encoding encoding) {
			this.encoding = encoding;
		}

		public EncodingStringWriter()

		{

		}

		public override Encoding Encoding {
			get { return encoding; }
		}

	}
}
