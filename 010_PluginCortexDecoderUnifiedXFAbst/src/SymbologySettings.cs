namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	/// <summary>
	/// Most settings classes start with enabled = false; a symbology stays off until a caller sets
	/// enabled and passes the object to its setter.
	/// </summary>
	public class AustraliaPostProperties
	{
		//This property enables or disables the decoding of AustraliaPostProperties barcodes
		public bool enabled { get; set; }

		//Constructor
		public AustraliaPostProperties()
		{
		}
	};

	/// <summary>
	/// Either is the initializer default for polarity, not the first enum value, so
	/// default(AztecPolarityEnum) is DarkOnLight.
	/// </summary>
	public enum AztecPolarityEnum { DarkOnLight, LightOnDark, Either };
	public class AztecProperties
	{
		//This property enables or disables the decoding of Aztec barcodes
		public bool enabled { get; set; }

		//This property the AztecProperties polarity setting. Can either be Dark on Light, Light on Dark, or Both
		public AztecPolarityEnum polarity { get; set; } = AztecPolarityEnum.Either;

		//This property enables or disables mirror Aztec decoding. Mirror Aztecs Barcodes are barcodes which appear to have been printed backwards
		// This should only need to be enabled in cases where you have to actually decode mirror Aztecs.
		public bool mirrorDecodingEnabled { get; set; }

		//Constructor
		public AztecProperties()
		{
		}
	};

	public class CanadaPostProperties
	{
		//This property enables or disables the decoding of CanadaPostProperties barcodes
		public bool enabled { get; set; }

		//Constructor
		public CanadaPostProperties()
		{
		}
	};

	/// <summary>
	/// Member order fixes the integer values 0 to 2, so new options should be added at the end if
	/// values are passed on by number.
	/// </summary>
	public enum CodabarChecksumEnum { Disabled, Enabled, EnabledStripCheckCharacter };
	public class CodabarProperties
	{
		//This property enables or disables the decoding of CodabarProperties barcodes
		public bool enabled { get; set; }

		//This property enables or disable stripping the CodabarProperties start and stop characters upon decode
		public bool stripStartStopCharactersEnabled { get; set; }

		//This property enables or disable calculating and verifying the CodabarProperties checksum
		public CodabarChecksumEnum checksum { get; set; }

		//This property sets the CodabarProperties minimum decode length
		public int minimumLength { get; set; }

		//Constructor
		public CodabarProperties()
		{
		}
	};

	public class CodablockFProperties
	{
		//This property enables or disables the decoding of CodablockF barcodes
		public bool enabled { get; set; }

		//Constructor
		public CodablockFProperties()
		{
		}
	};

	/// <summary>
	/// The enum chooses the number of check digits verified; stripping is a separate bool here
	/// rather than an enum member.
	/// </summary>
	public enum Code11ChecksumEnum { Disabled, EnabledDigit1, EnabledDigit2 };
	public class Code11Properties
	{
		//This property enables or disables the decoding of Code11 barcodes 
		public bool enabled { get; set; }

		//This property enables or disables stripping of the Code11 checksums upon decode
		public bool stripChecksumEnabled { get; set; }

		//This property enables or disables calculating and verifying the Code11 checksums
		public Code11ChecksumEnum checksum { get; set; }

		//Constructor
		public Code11Properties()
		{
		}
	};

	public class Code128Properties
	{
		//This property enables or disables the decoding of Code128 barcodes
		public bool enabled { get; set; }

		//This property sets the Code128 minimum decode length
		public int minimumLength { get; set; }

		//Constructor
		public Code128Properties()
		{
		}
	};

	public class Code32Properties
	{
		//This property enables or disables the decoding of Code32 barcodes.
		public bool enabled { get; set; }

		//Constructor
		public Code32Properties()
		{
		}
	};

	public enum Code39ChecksumEnum { Disabled, Enabled, EnabledStripCheckCharacter };
	public class Code39Properties
	{
		//This property enables or disables the decoding of Code39 barcodes
		public bool enabled { get; set; }

		// This property enables or disables if the Code39 start and stop characters should be passed with the decoded data
		public bool outputStartStopCharactersEnabled { get; set; } = true;

		//This property enables or disables Code39 ASCII mode. 
		public bool asciiModeEnabled { get; set; }

		//This property enables or disables calculating and verifying the Code39 checksums
		public Code39ChecksumEnum checksum { get; set; }

		//This property sets the Code39 minimum decode length
		public int minimumLength { get; set; }

		//Constructor
		public Code39Properties()
		{
		}
	};

	public class Code49Properties
	{
		//This property enables or disables the decoding of Code49 barcodes
		public bool enabled { get; set; }

		//Constructor
		public Code49Properties()
		{
		}
	};

	public class Code93Properties
	{
		//This property enables or disables the decoding of Code93 barcodes
		public bool enabled { get; set; }

		//This property sets the Code93 minimum decode length
		public int minimumLength { get; set; }

		//Constructor
		public Code93Properties()
		{
		}
	};

	/// <summary>
	/// Either is the declared default, while default(DataMatrixPolarityEnum) would be DarkOnLight.
	/// </summary>
	public enum DataMatrixPolarityEnum { DarkOnLight, LightOnDark, Either };
	public class DataMatrixProperties
	{
		//This property enables or disables the decoding of DataMatrix barcodes
		public bool enabled { get; set; }

		//This property the DataMatrix polarity setting. Can either be Dark on Light, Light on Dark, or Both
		public DataMatrixPolarityEnum polarity { get; set; } = DataMatrixPolarityEnum.Either;

		//This property enables or disables mirror DataMatrix decoding. Mirror DataMatrix Barcodes are barcodes which appear to have been printed backwards
		// This should only need to be enabled in cases where you have to actually decode mirror DataMatrix.
		public bool mirrorDecodingEnabled { get; set; }

		//This property enables or disables rectangular DataMatrix decoding.
		// This should only need to be enabled in cases where you are actually printing rectangular DataMatrix codes
		public bool rectangularDecodingEnabled { get; set; }

		//Constructor
		public DataMatrixProperties()
		{
		}
	};

	public class DutchPostProperties
	{
		//This property enables or disables the decoding of DutchPostal barcodes
		public bool enabled { get; set; }

		//Constructor
		public DutchPostProperties()
		{
		}
	};

	public class EAN13Properties
	{
		//This property enables or disables the decoding of EAN13 barcodes
		public bool enabled { get; set; }

		//This property enables or disables stripping of the EAN13 check digit upon decoding
		public bool stripCheckDigitEnabled { get; set; }

		//This ppoperty enables or disables decoding EAN13 barcodes with 2 digit supplement
		public bool supplement2DigitEnable { get; set; }

		//This ppoperty enables or disables decoding EAN13 barcodes with 5 digit supplement
		public bool supplement5DigitEnable { get; set; }

		//This ppoperty enables or disables adding a space between the main barcode data and supplement brcode data
		public bool supplementAddSpace { get; set; }

		//This ppoperty enables or disables requiring an EAN13 supplement
		public bool supplementRequired { get; set; }

		//Constructor
		public EAN13Properties()
		{
		}
	};

	public class EAN8Properties
	{
		//This property enables or disables the decoding of EAN8 barcodes
		public bool enabled { get; set; }

		//This property enables or disables stripping of the EAN8 check digit upon decoding
		public bool stripCheckDigitEnabled { get; set; }

		//This property enables or disables converting EAN8 data to EAN13 upon decoding
		public bool convertToEAN13Enabled { get; set; }

		//This ppoperty enables or disables decoding EAN8 barcodes with 2 digit supplement
		public bool supplement2DigitEnable { get; set; }

		//This ppoperty enables or disables decoding EAN8 barcodes with 5 digit supplement
		public bool supplement5DigitEnable { get; set; }

		//This ppoperty enables or disables adding a space between the main barcode data and supplement brcode data
		public bool supplementAddSpace { get; set; }

		//This ppoperty enables or disables requiring an EAN8 supplement
		public bool supplementRequired { get; set; }

		//Constructor
		public EAN8Properties()
		{
		}
	};

	public enum GridMatrixPolarityEnum { DarkOnLight, LightOnDark, Either };
	public class GridMatrixProperties
	{
		//This property enables or disables the decoding of GridMatrix barcodes
		public bool enabled { get; set; }

		//This property the GridMatrix polarity setting. Can either be Dark on Light, Light on Dark, or Both
		public GridMatrixPolarityEnum polarity { get; set; } = GridMatrixPolarityEnum.Either;

		//This property enables or disables mirror GridMatrix decoding. Mirror GridMatrix Barcodes are barcodes which appear to have been printed backwards
		// This should only need to be enabled in cases where you have to actually decode mirror GridMatrix.
		public bool mirrorDecodingEnabled { get; set; }

		//Constructor
		public GridMatrixProperties()
		{
		}
	};

	public class GS1DatabarProperties
	{
		//This property enables or disables the decoding of GS1DatabarProperties
		public bool enabled { get; set; }

		//This property enables or disables the decoding of Limited GS1 Databar barcodes
		public bool limitedDecodingEnabled { get; set; }

		//This property enables or disables the decoding of Stacked GS1 Databar barcodes
		public bool stackedDecodingEnabled { get; set; }

		//This property enables or disables the decoding of Expanded GS1 Databar barcodes
		public bool expandedDecodingEnabled { get; set; }

		//This property enables or disables the decoding of Epanded Stacked GS1 Databar barcodes
		public bool expandedStackedDecodingEnabled { get; set; }

		//This property enables or disables the decoding of GS1 Databar Composite Codes A
		public bool ccaDecodingEnabled { get; set; }

		//This property enables or disables the decoding of GS1 Databar Composite Codes B
		public bool ccbDecodingEnabled { get; set; }

		//This property enables or disables the decoding of GS1 Databar Composite Codes C
		public bool cccDecodingEnabled { get; set; }

		//Constructor
		public GS1DatabarProperties()
		{
		}
	};

	public class HanXinProperties
	{
		//This property enables or disables the decoding of HanXin barcodes
		public bool enabled { get; set; }

		//Constructor
		public HanXinProperties()
		{
		}
	};

	public class HongKong2of5Properties
	{
		//This property enables or disables the decoding of HongKong2of5Properties barcodes
		public bool enabled { get; set; }

		//Constructor
		public HongKong2of5Properties()
		{
		}
	};

	public enum IATA2of5ChecksumEnum { Disabled, Enabled, EnabledStripCheckCharacter };
	public class IATA2of5Properties
	{
		//This property enables or disables the decoding of IATA2of5Properties barcodes
		public bool enabled { get; set; }

		//This property enables or disables calculating and verifying the IATA2of5Properties checksum
		public IATA2of5ChecksumEnum checksum { get; set; }

		//This property sets the IATA2of5Properties minimum decode length
		public int minimumLength { get; set; }

		//Constructor
		public IATA2of5Properties()
		{
		}
	};

	public enum Interleaved2of5ChecksumEnum { Disabled, Enabled, EnabledStripCheckCharacter };
	public class Interleaved2of5Properties
	{
		//This property enables or disables the decoding of Interleaved2of5Properties barcodes
		public bool enabled { get; set; }

		//This property enables or disables calculating and verifying the Interleaved2of5Properties checksum
		public Interleaved2of5ChecksumEnum checksum { get; set; }

		//This property sets the Interleaved2of5Properties length for quiet zoning.  This length does not represent decode length but rather quiet zone calculation
		public int lengthPlusQuietZone { get; set; }

		//Constructor
		public Interleaved2of5Properties()
		{
		}
	};

	public class JapanPostProperties
	{
		//This property enables or disables the decoding of JapanPost barcodes
		public bool enabled { get; set; }

		//Constructor
		public JapanPostProperties()
		{
		}
	};

	public class KoreaPostProperties
	{
		//This property enables or disables the decoding of KoreaPost barcodes
		public bool enabled { get; set; }

		//Constructor
		public KoreaPostProperties()
		{
		}
	};

	public enum Matrix2of5ChecksumEnum { Disabled, Enabled, EnabledStripCheckCharacter };
	public class Matrix2of5Properties
	{
		//This property enables or disables the decoding of Matrix2of5Properties barcodes
		public bool enabled { get; set; }

		//This property enables or disables calculating and verifying the Matrix2of5Properties checksum
		public Matrix2of5ChecksumEnum checksum { get; set; }

		//Constructor
		public Matrix2of5Properties()
		{
		}
	};

	public class MaxiCodeProperties
	{
		//This property enables or disables the decoding of MaxiCode barcodes
		public bool enabled { get; set; }

		//Constructor
		public MaxiCodeProperties()
		{
		}
	};

	public class MicroPDF417Properties
	{
		//This property enables or disables the decoding of MicroPDF417 barcodes
		public bool enabled { get; set; }

		//Constructor
		public MicroPDF417Properties()
		{
		}
	};

	public class MicroQRProperties
	{
		//This property enables or disables the decoding of MicroQR barcodes
		public bool enabled { get; set; }

		//Constructor
		public MicroQRProperties()
		{
		}
	};

	/// <summary>
	/// Unlike the other checksum enums, there is no strip option here; stripping is a separate
	/// bool.
	/// </summary>
	public enum MSIPlesseyChecksumEnum { Disabled, EnabledMod10, EnabledMod10_10, EnabledMod11_10 };
	public class MSIPlesseyProperties
	{
		//This property enables or disables the decoding of MSIPlessey barcodes
		public bool enabled { get; set; }

		//This property enables or disables stripping of the MSIPlessey checksum upon decoding
		public bool stripChecksumEnabled { get; set; }

		//This property enables or disables calculating and verifying the MSIPlessey checksums
		public MSIPlesseyChecksumEnum checksum { get; set; }

		//This property sets the MSIPlessey minimum decode length
		public int minimumLength { get; set; }

		//Constructor
		public MSIPlesseyProperties()
		{
		}
	};

	public enum NEC2of5ChecksumEnum { Disabled, Enabled, EnabledStripCheckCharacter };
	public class NEC2of5Properties
	{
		//This property enables or disables the decoding of NEC2of5Properties barcodes
		public bool enabled { get; set; }

		//This property enables or disables calculating and verifying the NEC2of5Properties checksum
		public NEC2of5ChecksumEnum checksum { get; set; }

		//Constructor
		public NEC2of5Properties()
		{
		}
	};

	public class PDF417Properties
	{
		//This property enables or disables the decoding of PDF417 barcodes
		public bool enabled { get; set; }

		//Constructor
		public PDF417Properties()
		{
		}
	};

	public class PlesseyProperties
	{
		//This property enables or disables the decoding of Plessey barcodes
		public bool enabled { get; set; }

		//Constructor
		public PlesseyProperties()
		{
		}
	};

	/// <summary>
	/// Either is set by the property initializer; a zeroed value would be DarkOnLight.
	/// </summary>
	public enum QRPolarityEnum { DarkOnLight, LightOnDark, Either };
	public class QRProperties
	{
		//This property enables or disables the decoding of QR barcodes
		public bool enabled { get; set; }

		//This property the QR polarity setting. Can either be Dark on Light, Light on Dark, or Both
		public QRPolarityEnum polarity { get; set; } = QRPolarityEnum.Either;

		//This property enables or disables mirror QR decoding. Mirror QR Barcodes are barcodes which appear to have been printed backwards
		// This should only need to be enabled in cases where you have to actually decode mirror QR.
		public bool mirrorDecodingEnabled { get; set; }

		//This property enables or disables model 1 QR decoding. Model 1 QR Barcodes were the first type of QR barcode and were discontinued in 1998
		// This should only need to be enabled in cases where you have to actually decode model 1 QR.
		public bool model1DecodingEnabled { get; set; }

		//Constructor
		public QRProperties()
		{
		}
	};

	public class RoyalMailProperties
	{
		//This property enables or disables the decoding of RoyalMail barcodes
		public bool enabled { get; set; }

		//Constructor
		public RoyalMailProperties()
		{
		}
	};

	public enum Straight2of5ChecksumEnum { Disabled, Enabled, EnabledStripCheckCharacter };
	public class Straight2of5Properties
	{
		//This property enables or disables the decoding of Straight2of5 barcodes
		public bool enabled { get; set; }

		//This property enables or disables calculating and verifying the Straight2of5 checksum
		public Straight2of5ChecksumEnum checksum { get; set; }

		//Constructor
		public Straight2of5Properties()
		{
		}
	};

	public class TelepenProperties
	{
		//This property enables or disables the decoding of Telepen barcodes
		public bool enabled { get; set; }

		//Constructor
		public TelepenProperties()
		{
		}
	};

	public class TriopticProperties
	{
		//This property enables or disables the decoding of Trioptic barcodes
		public bool enabled { get; set; }

		// This property enables or disables if the Trioptic start and stop characters should be passed with the decoded data
		public bool outputStartStopCharactersEnabled { get; set; } = true;

		//Constructor
		public TriopticProperties()
		{
		}
	};

	public class UPCAProperties
	{
		//This property enables or disables the decoding of UPCA barcodes
		public bool enabled { get; set; }

		//This property enables or disables stripping of the UPCA check digit upon decoding
		public bool stripCheckDigitEnabled { get; set; }

		//This property enables or disables converting UPCA data to EAN13 upon decoding
		public bool convertToEAN13Enabled { get; set; }

		//This property enables or disables stripping of the UPCA system digit upon decoding
		public bool stripUPCASystemNumberDigitEnabled { get; set; }

		//This ppoperty enables or disables decoding UPCA barcodes with 2 digit supplement
		public bool supplement2DigitEnable { get; set; }

		//This ppoperty enables or disables decoding UPCA barcodes with 5 digit supplement
		public bool supplement5DigitEnable { get; set; }

		//This ppoperty enables or disables adding a space between the main barcode data and supplement brcode data
		public bool supplementAddSpace { get; set; }

		//This ppoperty enables or disables requiring an UPCA supplement
		public bool supplementRequired { get; set; }

		//Constructor
		public UPCAProperties()
		{
		}
	};

	public class UPCEProperties
	{
		//This property enables or disables the decoding of UPCE barcodes
		public bool enabled { get; set; }

		//This property enables or disables stripping of the UPCE check digit upon decoding
		public bool stripCheckDigitEnabled { get; set; }

		//This property enables or disables UPCE expansion
		public bool expansionEnabled { get; set; }

		//This property enables or disables enabling of UPCE barcode system 1
		public bool enableUPCESystem1 { get; set; } = true;

		//This property enables or disables stripping of the UPCE system digit upon decoding
		public bool stripUPCESystemNumberDigitEnabled { get; set; }

		//This ppoperty enables or disables decoding UPCE barcodes with 2 digit supplement
		public bool supplement2DigitEnable { get; set; }

		//This ppoperty enables or disables decoding UPCE barcodes with 5 digit supplement
		public bool supplement5DigitEnable { get; set; }

		//This ppoperty enables or disables adding a space between the main barcode data and supplement brcode data
		public bool supplementAddSpace { get; set; }

		//This ppoperty enables or disables requiring an UPCE supplement
		public bool supplementRequired { get; set; }

		//Constructor
		public UPCEProperties()
		{
		}
	};

	public class UPUProperties
	{
		//This property enables or disables the decoding of UPU barcodes. Default is disabled.
		public bool enabled { get; set; }

		//Constructor
		public UPUProperties()
		{
		}
	};

	public class USPSIntelligentMailProperties
	{
		//This property enables or disables the decoding of USPS Intelligent Mail barcodes
		public bool enabled { get; set; }

		//Constructor
		public USPSIntelligentMailProperties()
		{
		}
	};

	public class USPSPlanetProperties
	{
		//This property enables or disables the decoding of USPS Planet barcodes
		public bool enabled { get; set; }

		//Constructor
		public USPSPlanetProperties()
		{
		}
	};

	public class USPSPostnetProperties
	{
		//This property enables or disables the decoding of USPS Postnet barcodes
		public bool enabled { get; set; }

		//Constructor
		public USPSPostnetProperties()
		{
		}
	};
}
