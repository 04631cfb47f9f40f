/*
 * Builds fixed-width numeric payment barcode strings of types 2, 4 and 5 from a sales order and
 * the first settings row, and creates RF references. CreateBarcodeCode picks the type: an IBAN
 * gives type 5 for RF references and type 4 otherwise, and a plain account number gives type 2.
 * Each builder appends its fields in a set order and pads each one with AddFrontZeros. The RF
 * helpers compute the check digits with mod 97 and can group the result in blocks of four.
 */
using System;
using System.Text;

namespace dravevel
{
	
/// <summary>
/// Holds only static members, so it is never instantiated and keeps no state.
/// </summary>
public abstract class Util
{
	#region Barcode.
	
	public static string CreateBarcodeCode(DsSalesOrder.SalesOrderRow salesOrder)
	{
		// At least one of account1 or iban1 must be non-blank, and a reference number is required.
		// IBAN takes precedence over the account number below.
		if ((Client.GetInstance().Settings.Settings[0].Isaccount1Null() || Client.GetInstance().Settings.Settings[0].account1.Trim().Equals(""))
			&& (Client.GetInstance().Settings.Settings[0].Isiban1Null() || Client.GetInstance().Settings.Settings[0].iban1.Trim().Equals("")))
			throw new ApplicationException("Viivakoodia ei voi muodostaa. Tilinumero ja IBAN puuttuvat!");
		if (salesOrder.IsreferenceNoNull() || salesOrder.referenceNo.Trim().Equals(""))
			throw new ApplicationException("Viivakoodia ei voi muodostaa. Viitenumero puuttuu!");
		
		if (!Client.GetInstance().Settings.Settings[0].Isiban1Null() && !Client.GetInstance().Settings.Settings[0].iban1.Trim().Equals(""))
		{
			// IBAN - viivakoodi.
			string referenceNo = salesOrder.referenceNo;
			// StartsWith is tested on the upper-cased text, so "rf…" also goes to type 5. Type 5
			// itself removes only upper-case "RF".
			if (referenceNo.ToUpper().StartsWith("RF"))
				return CreateBarcodeType5(Client.GetInstance().Settings.Settings[0].iban1, salesOrder.totalSum, referenceNo, salesOrder.batchDate);
			else
				return CreateBarcodeType4(Client.GetInstance().Settings.Settings[0].iban1, salesOrder.totalSum, referenceNo, salesOrder.batchDate);
		}
		else
		{
			// Pankkitilinumero - viivakoodi.
			string bankAccount = Client.GetInstance().Settings.Settings[0].account1;
			// Type 2 cannot carry an RF reference, so ConvertToFinishReferenceNo drops the leading
			// RF and its two check digits.
			return CreateBarcodeType2(bankAccount, salesOrder.totalSum, ConvertToFinishReferenceNo(salesOrder.referenceNo), salesOrder.batchDate);
		}
	}
	
	#endregion Barcode.

	#region Type 2 Barcode.
	
	public static string CreateBarcodeType2 (string bankAccount, decimal totalAmount, string referenceNo, DateTime dueDate)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("2");
		sb.Append(CreateAccountNumber(bankAccount));

		// The limit matches the 6 euro digits plus 2 cent digits that the amount field holds.
		if (totalAmount > (decimal) 999999.99)
			throw new ApplicationException("Summa on liian iso viivakoodiin");
		
		// The first 6 characters of "000000.00" are the zero-padded euros, whatever the decimal
		// separator is. For example, 123.45 gives "000123.45", which becomes "000123".
		sb.Append(totalAmount.ToString("000000.00").Substring(0, 6));
		string cents = totalAmount.ToString("#.00");
		// The last two characters of "#.00" are the cents. For example, 0.5 gives ".50", which
		// becomes "50".
		cents = cents.Substring(cents.Length - 2, 2);
		sb.Append(cents);
		sb.Append(AddFrontZeros(referenceNo.Replace(" ",""), 20));

		string dueDateStr = "000000";
		dueDateStr = dueDate.ToString("yyMMdd");
		sb.Append(dueDateStr);
		// This fixed zero field comes before the check digit and is included in its weighted sum.
		sb.Append("0000");
		// The weighted check digit covers every digit appended so far, so it must be appended
		// last.
		sb.Append(GetCheckSum1(sb.ToString()));

		return sb.ToString();
	}
	
	#endregion Type 2 Barcode.
	
	#region Type 4 Barcode.
	
	public static string CreateBarcodeType4 (string iban, decimal totalAmount, string referenceNo, DateTime dueDate)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("4");
		// The bank account is replaced by the 16 characters left after TrimIban.
		sb.Append(TrimIban(iban));

		if (totalAmount > (decimal) 999999.99) 
			throw new ApplicationException("Summa on liian iso viivakoodiin");
		
		sb.Append(totalAmount.ToString("000000.00").Substring(0, 6));
		string cents = totalAmount.ToString("#.00");
		cents = cents.Substring(cents.Length - 2, 2);
		sb.Append(cents);
		// These three zeros fill the gap between the amount and the 20-digit reference field.
		sb.Append("000");
		sb.Append(AddFrontZeros(referenceNo.Replace(" ", ""), 20));
		
		string dueDateStr = "000000";
		dueDateStr = dueDate.ToString("yyMMdd");
		sb.Append(dueDateStr);

		return sb.ToString();
	}
	
	/// <summary>
	/// Jos IBAN sisälsi kaksikirjaimisen maatunnuksen, sitä yritetään poistaa.
	/// </summary>
	private static string TrimIban (string iban)
	{
		iban = iban.Trim().Replace(" ", "");
		System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[^0-9]");

		// A non-digit in the first two characters is treated as a country code. The next 16
		// characters are kept, and anything beyond them is dropped.
		if (re.IsMatch(iban.Substring(0,2)))
			return iban.Substring(2, 16);
		
		// An IBAN that starts with digits is returned whole, with no length check.
		return iban;
	}
	
	#endregion Type 4 Barcode.
	
	#region Type 5 Barcode.
	
	public static string CreateBarcodeType5 (string iban, decimal totalAmount, string internationalReferenceNo, DateTime dueDate)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("5");
		sb.Append(TrimIban(iban));
		
		if (totalAmount > (decimal) 999999.99)
			throw new ApplicationException("Summa on liian iso viivakoodiin");
		
		sb.Append(totalAmount.ToString("000000.00").Substring(0, 6));
		string cents = totalAmount.ToString("#.00");
		cents = cents.Substring(cents.Length - 2, 2);
		sb.Append(cents);

		internationalReferenceNo = internationalReferenceNo.Trim().Replace(" ", "");
		// Replace removes every "RF", not only the prefix. What remains is the two check digits
		// followed by the reference body.
		internationalReferenceNo = internationalReferenceNo.Replace("RF", "");
		if (!CheckInternationalReferenceNumber(internationalReferenceNo))
		{
			// A reference that is not all digits gives a reference field of 23 zeros.
			sb.Append("00000000000000000000000");
		}
		else
		{
			sb.Append(internationalReferenceNo.Substring(0,2));
			// The check digits are followed by the body zero-padded to 21, which makes a
			// 23-character field.
			sb.Append(AddFrontZeros(internationalReferenceNo.Substring(2, internationalReferenceNo.Length-2), 21));
		}
		
		string dueDateStr = "000000";
		dueDateStr = dueDate.ToString("yyMMdd");
		sb.Append(dueDateStr);
		
		return sb.ToString();
	}
	
	public static bool UseRFCreditorReference ()
	{
		if (Client.GetInstance().Settings.Settings[0].IsUseRFCreditorReferenceNull())
			return false;
		
		// A null setting is treated as false above.
		return Client.GetInstance().Settings.Settings[0].UseRFCreditorReference;
	}

	/// <summary>
	/// Palauttaa RF-viitteen kaksinumeroisen tarkisteen.
	/// </summary>
	public static string GetRFCheckDigits (string origReference)
	{
		// Leading zeros and spaces are removed before the 20-character limit is checked.
		origReference = origReference.TrimStart(new char[]{'0', ' '});
		origReference = origReference.Replace(" ", "");
		if (origReference.Length > 20)
			throw new System.ArgumentOutOfRangeException();
		
		string result="";
		foreach (char c in origReference)
		{
			// Digits map to themselves and upper-case A–Z map to 10–35. Any other character,
			// including lower case, is skipped.
			switch (c)
			{
				case '0': result+="0";break;
				case '1': result+="1";break;
				case '2': result+="2";break;
				case '3': result+="3";break;
				case '4': result+="4";break;
				case '5': result+="5";break;
				case '6': result+="6";break;
				case '7': result+="7";break;
				case '8': result+="8";break;
				case '9': result+="9";break;
				case 'A': result+="10";break;
				case 'B': result+="11";break;
				case 'C': result+="12";break;
				case 'D': result+="13";break;
				case 'E': result+="14";break;
				case 'F': result+="15";break;
				case 'G': result+="16";break;
				case 'H': result+="17";break;
				case 'I': result+="18";break;
				case 'J': result+="19";break;
				case 'K': result+="20";break;
				case 'L': result+="21";break;
				case 'M': result+="22";break;
				case 'N': result+="23";break;
				case 'O': result+="24";break;
				case 'P': result+="25";break;
				case 'Q': result+="26";break;
				case 'R': result+="27";break;
				case 'S': result+="28";break;
				case 'T': result+="29";break;
				case 'U': result+="30";break;
				case 'V': result+="31";break;
				case 'W': result+="32";break;
				case 'X': result+="33";break;
				case 'Y': result+="34";break;
				case 'Z': result+="35";break;
				default: break;
			}
		}
		
		// The suffix is R=27 and F=15 followed by "00", the placeholder check digits, moved to the
		// end.
		result+="271500"; // RF00;
		
		
		// The 28-digit limit keeps the string within the range of decimal.Parse.
		if (result.Length > 28)
			throw new System.ArgumentOutOfRangeException();

		decimal intResult = decimal.Parse(result);
		// The remainder mod 97 is computed as x − floor(x/97)·97. For example, reference "123"
		// gives 123271500, which leaves a remainder of 20. Then 98 − 20 = 78, so the result is
		// "78".
		int modulus9710 = (int) (intResult - System.Math.Floor(intResult / 97)*97);
		modulus9710 = 98 - modulus9710;
		string finalResult = modulus9710.ToString("0#");

		return finalResult;
	}
	
	public static string GetReferenceNumber (string origReference)
	{
		origReference = origReference.TrimStart(new char[]{'0', ' '});
		
		System.Text.StringBuilder sb = new StringBuilder();
		foreach (char c in origReference)
		{
			if (c != ' ')
				sb.Append(c);
		}
		if (sb.Length > 20)
			throw new System.ArgumentOutOfRangeException();
		
		// For example, "00 123" gives "RF78123".
		string referenceNumber = "RF" + GetRFCheckDigits(sb.ToString()) + sb.ToString();

		return referenceNumber;
	}
	
	public static string GetSplittedReferenceNumber (string origReference)
	{
		string result = GetReferenceNumber(origReference);
		string splittedReference = "";
		int i = 1;
		foreach (char c in result)
		{
			splittedReference += c;
			// A space is added after every fourth character, so "RF78123" becomes "RF78 123". A
			// length that is a multiple of 4 leaves a trailing space.
			if (i%4==0)
				splittedReference += ' ';
			
			i++;
		}
		
		return splittedReference;
	}
	
	private static bool CheckInternationalReferenceNumber (string internationalReferenceNo)
	{
		// The result is true only if every character is 0–9, and an empty string also gives true.
		foreach (char c in internationalReferenceNo)
		{
			switch (c)
			{
				case '0':
					continue;
				case '1':
					continue;
				case '2':
					continue;
				case '3':
					continue;
				case '4':
					continue;
				case '5':
					continue;
				case '6':
					continue;
				case '7':
					continue;
				case '8':
					continue;
				case '9':
					continue;
				default: 
					return false;
			}
		}
		return true;
	}
	#endregion Type 5 Barcode.


	/// <summary>
	/// Laskee tarkistusnumeron ensimmäiselle barcodejakoon {1, 3, 7}
	/// </summary>
	private	static int GetCheckSum1 (string src)
	{
 		// The weights cycle 7, 3, 1 starting from the rightmost digit. Every character must be a
 		// digit, or Convert.ToInt32 throws.
 		int weight = 7;
 		int summa = 0;
 		
 		for (int i = src.Length - 1; i >= 0; i--)
 		{
 			string s = src.Substring (i,1);
 			summa = summa + weight * Convert.ToInt32(s);
 
 			if (weight == 7)
 				weight = 3;
			else if (weight == 3)
 				weight = 1;
 			else
 				weight = 7;
 		}
 
 		// The check digit is the gap up to the next multiple of ten. For example, "123" sums to
 		// 3·7 + 2·3 + 1·1 = 28, which rounds up to 30, so the check digit is 2. A sum that is
 		// already a multiple of ten gives 10, which is mapped to 0.
 		int roundedUp = ((summa / 10) + 1) * 10;
		int checkDigit = roundedUp - summa;

		if (checkDigit == 10) 
			checkDigit = 0;

 		return checkDigit;
	}


	/// <summary>
	/// Muodostaa 14 merkkiä pitkän pankkitilinumeron (isomman on jaettu 6+8 merkin ja pienemmän 7+7 merkin osiin)
	/// </summary>
	private static string CreateAccountNumber (string bankAccount)
	{
 		string dest = "";
		int profile;
		
		//Number only {0-9}
		foreach (char c in bankAccount)
		{
			// Separators such as '-' are dropped, and only the digits are kept.
			if (c >= '0' && c <= '9') 
				dest = dest + c.ToString();
		}
 		//First digit defines profile
		profile = 0;
 
 		// A leading 3 selects a two-digit profile such as 31, and any other first digit is used
 		// alone.
 		if (Convert.ToInt32(dest.Substring(0,1)) == 3) 
			profile = Convert.ToInt32(dest.Substring(0,2));
 		else 
			profile = Convert.ToInt32(dest.Substring(0,1));

		string p1, p2;
		p1 = "";
		p2 = "";
		
 		switch (profile)
 		{
 			case 1: case 2: case 6: case 8: case 31: case 32: case 33: case 34: case 36: case 37: case 38: case 39:
				//BIC profile NNDDDDDD ZZZZZZZZ
 				p1 = dest.Substring(0,6);
				// For example, "123456-785" becomes "123456" + "00000785", which is
				// "12345600000785".
				p2 = AddFrontZeros(dest.Substring(6, dest.Length-6), 8);
				break;
			case 4: case 5:
 				// Profiles 4 and 5 split the account 7+7 instead of 6+8.
 				p1 = dest.Substring(0,7);
				p2 = AddFrontZeros(dest.Substring(7, dest.Length-7), 7);
				break;
			default:
				// Profiles not listed, such as 7, 9, 0, 30 or 35, are rejected.
				throw new ApplicationException("Tilinumero on virheellinen. Viivakoodia ei voi tulostaa.");
		}
		
		dest = p1 + p2;
 
 		return dest;
	}


	private static string AddFrontZeros (string src, int length)
	{
		string dest = "";
		dest = src;
 		// The source is padded on the left with zeros until it reaches the length. A source longer
 		// than the length is not cut, and the check below throws instead.
 		while (dest.Length < length) 
			dest = "0" + dest;
		
 		// Pitää olla enintään..
 		if (dest.Length > length) 
			throw new Exception("");
		
 		return dest;
	}
	
	private static string ConvertToFinishReferenceNo (string referenceNo)
	{
		
		string dest = referenceNo.Replace(" ", "");
		if (dest.ToUpper().StartsWith("RF"))
			dest = dest.Substring(4, dest.Length-4);
		return dest;
	}
}

}
