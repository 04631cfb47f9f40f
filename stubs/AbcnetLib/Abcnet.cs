// Stand-in for the Abcnet barcode component (AbcnetLib), written from this program's callers (Reports.cs); ZXing.Net encodes and draws the Code 128.
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace AbcnetLib
{
	public class Abcnet
	{
		public enum bCode { Code128B }

		private Image _image;

		public bool AutoCheckdigit { get; set; }
		public string SerialNo { get; set; }
		public string Caption { get; set; }
		public bCode CodeType { get; set; }
		public bool ShowText { get; set; } = true;
		public int BarcodeWidth { get; set; }
		public int BarcodeHeight { get; set; }
		public bool ShowCheckdigit { get; set; }
		public Color BackColor { get; set; } = Color.White;
		public Color ForeColor { get; set; } = Color.Black;
		public int BorderWidth { get; set; }
		public bool BothBearers { get; set; }
		public float BearerSize { get; set; }
		public bool ExtendBearers { get; set; }
		public bool Indicators { get; set; }
		public int ErrorCode { get; private set; }

		// Code 128 always carries its check symbol; ZXing picks the code set (C for digit runs, as bank barcodes need).
		public void doBarcode()
		{
			BarcodeWriter writer = new BarcodeWriter
			{
				Format = BarcodeFormat.CODE_128,
				Options = new EncodingOptions { Width = BarcodeWidth, Height = BarcodeHeight, PureBarcode = !ShowText },
				Renderer = new BitmapRenderer { Foreground = ForeColor, Background = BackColor }
			};
			try
			{
				_image = writer.Write(Caption);
				ErrorCode = 0;
			}
			catch (Exception)
			{
				_image = null;
				ErrorCode = 1;
			}
		}

		public Image Barcode(Graphics graphics)
		{
			return _image;
		}
	}
}
