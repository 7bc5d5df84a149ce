namespace CS
{
	/// <summary>
	/// One card swap of the Capsa arrangement: the serials the two swapped cards hold after the
	/// swap, one byte each.
	/// </summary>
	public class stCardMove : ISerializableObject
	{
		public int byOrgCardIndex = 0;
		public int byDstCardIndex = 0;

		public stCardMove()
		{
		}
		public void set(ByteBuffer[] bBuffer)
		{
			byOrgCardIndex = PKMAKER.get_Byte(bBuffer);
			byDstCardIndex = PKMAKER.get_Byte(bBuffer);
		}
		public void get(ByteBuffer bBuffer)
		{
			PKMAKER.make_Byte(bBuffer, byOrgCardIndex);
			PKMAKER.make_Byte(bBuffer, byDstCardIndex);
		}
	}

	/// <summary>
	/// Reports card swaps made while arranging: an Int32 count, then the moves in the order they
	/// were added.
	/// </summary>
	public class S_CARDMOVE
	{
		public SerializableList<stCardMove> lCardMove = new SerializableList<stCardMove>();

		public S_CARDMOVE()
		{
		}
		public void send()
		{
			ByteBuffer kBB_SEND = new ByteBuffer();

			lCardMove.get(kBB_SEND);

			GameSocket.WritePacket((int)PK.S_CARDMOVE, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
	}

	/// <summary>
	/// Pushed by the server while cards are arranged: the player's own cards and lines with their
	/// combinations.
	/// </summary>
	public class R_CARDS_STATE
	{
		public stCardAndJokbo stMyCardAndJokbo = new stCardAndJokbo();

		public R_CARDS_STATE(ByteBuffer[] bBuffer)
		{
			stMyCardAndJokbo.set(bBuffer);
		}
	}

	/// <summary>
	/// Sends one command string to the Capsa server; the same layout as the global S_CHEAT, with
	/// the CS.PK code.
	/// </summary>
	public class S_CHEAT
	{
		public string szCheat = string.Empty;

		public S_CHEAT()
		{
		}
		public void send()
		{
			ByteBuffer kBB_SEND = new ByteBuffer();

			PKMAKER.make_String(kBB_SEND, szCheat);

			GameSocket.WritePacket((int)PK.S_CHEAT, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
	}

	/// <summary>
	/// Sends an activecon (animated emoticon) from one user to another on the Capsa server; the
	/// same layout as the global S_ACTIVECONSEND (two IDs, a 32-bit index), with the CS.PK code.
	/// The reply, CS.PK.R_ACTIVECONSEND, is read with the global R_ACTIVECONSEND.
	/// </summary>
	public class S_ACTIVECONSEND
	{
		public string szID = string.Empty;
		public string szToID = string.Empty;
		public int nEINDEX = 0;

		public S_ACTIVECONSEND()
		{
		}
		public void send()
		{
			ByteBuffer kBB_SEND = new ByteBuffer();

			PKMAKER.make_String(kBB_SEND, szID);
			PKMAKER.make_String(kBB_SEND, szToID);
			PKMAKER.make_Int32(kBB_SEND, nEINDEX);

			GameSocket.WritePacket((int)PK.S_ACTIVECONSEND, kBB_SEND.array(), kBB_SEND._nAddPos);
		}
	}
}
