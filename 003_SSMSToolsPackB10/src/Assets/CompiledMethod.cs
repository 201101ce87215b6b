/*
 * Holds per-method data on a named node and keeps a set of flag bits in one int, each bit read and
 * written through its own get/set pair, plus a static lookup from input codes to negative results.
 */
using System.Reflection;

internal sealed class CompiledMethod : FlaggedNode
{
	public int Flags;

	public TreeNode[] Segments;

	public ClauseEntry[] Clauses;

	public int InitialSize;

	public long Stamp;

	public object Owner;

	public object Tag;

	public string Label;

	public bool Enabled;

	internal TypeDescriptor Descriptor;

	internal MethodBase OriginalMethod;

	/// <summary>
	/// Each getter masks one bit of Flags; each setter ORs that bit in or ANDs with its complement,
	/// leaving the other bits untouched.
	/// </summary>
	public bool GetBit32() => (Flags & 0x20) == 32;

	public void SetBit32(bool value)
	{
		if (value)
		{
			this.Flags |= 32;
		}
		else
		{
			// -33 equals ~32, so only bit 0x20 is cleared.
			this.Flags &= -33;
		}
	}

	public bool GetBit64() => (Flags & 0x40) == 64;

	public void SetBit64(bool value)
	{
		if (value)
		{
			this.Flags |= 64;
		}
		else
		{
			this.Flags &= -65;
		}
	}

	public bool GetBit16() => (Flags & 0x10) == 16;

	public void SetBit16(bool value)
	{
		if (value)
		{
			this.Flags |= 16;
		}
		else
		{
			this.Flags &= -17;
		}
	}

	public bool GetBit256() => (Flags & 0x100) == 256;

	public void SetBit256(bool value)
	{
		if (value)
		{
			this.Flags |= 256;
		}
		else
		{
			this.Flags &= -257;
		}
	}

	public bool GetBit512() => (Flags & 0x200) == 512;

	public void SetBit512(bool value)
	{
		if (value)
		{
			this.Flags |= 512;
		}
		else
		{
			this.Flags &= -513;
		}
	}

	public bool GetBit128() => (Flags & 0x80) == 128;

	public void SetBit128(bool value)
	{
		if (value)
		{
			this.Flags |= 128;
		}
		else
		{
			this.Flags &= -129;
		}
	}

	public CompiledMethod(string name)
		: base(name)
	{
		// Every new instance starts with InitialSize 8.
		InitialSize = 8;
	}

	/// <summary>
	/// Nine listed codes map to fixed negative values; any other input, zero and negatives
	/// included, returns -1.
	/// </summary>
	internal static int MapCode(int code)
	{
		return code switch
		{
			94 => -62, 
			95 => -60, 
			98 => -58, 
			101 => -54, 
			103 => -56, 
			105 => -11, 
			107 => -51, 
			110 => -50, 
			111 => -63, 
			_ => -1, 
		};
	}
}
