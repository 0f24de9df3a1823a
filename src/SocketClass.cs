/*
 * TCP client that frames JSON messages for a server and hands replies to a SocketClassListener.
 * connect opens the socket asynchronously, and sendData wraps a JSONObject in a frame and sends
 * it. The first finished send starts a receive loop that appends incoming bytes to callByteArray,
 * cuts complete frames off its front and passes each body to receiveJSON as text. Completion
 * callbacks may run on thread-pool threads, so listener methods can be called off Unity's main
 * thread. Failed connects, sends and receives, and bad frame sizes, report failedConnection.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;

public class SocketClass
{
	private const int HEAD_LENGTH = 17;
	private const byte HEAD0 = 71;
	private const byte HEAD1 = 97;
	private const byte HEAD2 = 109;
	private const byte HEAD3 = 101;
	private const int time_out = 160000;
	private const float useTime = 0f;
	private const short order = 1;
	public Socket mSocket;
	private SocketClassListener mcl;
	private bool isReceive = true;
	private string _serverIP;
	private int _serverPort;
	private byte[] mReceiveData;
	/// <summary>
	/// Static byte counters shared by all instances: one counts the bytes of parsed frames, the
	/// other the bytes handed to BeginSend.
	/// </summary>
	public static int Read_Data_Len = 0;
	public static int Write_Data_Len;
	private int callFirst;
	private int callMessageLength;
	private int callSize;
	/// <summary>
	/// Holds received bytes until a whole frame is present; callSize counts them, callMessageLength
	/// is the current frame size and callFirst marks that its header has been read.
	/// </summary>
	private byte[] callByteArray = new byte[65535];
	public SocketClass(SocketClassListener st)
	{
		this.mcl = st;
		this.mReceiveData = new byte[1024];
	}
	~SocketClass()
	{
		this.close();
	}
	public void connect(string serverIP, int serverPort)
	{
		this._serverIP = serverIP;
		this._serverPort = serverPort;
		Debugger.print("SocketConnection");
		try
		{
			if (this.mSocket == null)
			{
				this.mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			}
			IPAddress address = IPAddress.Parse(serverIP);
			IPEndPoint remoteEP = new IPEndPoint(address, serverPort);
			this.mSocket.BeginConnect(remoteEP, new AsyncCallback(this.connectFinish), this.mSocket);
		}
		catch (Exception ex)
		{
			Debugger.print("Err connection close :: " + ex.Message);
			this.disconnect(this.mSocket);
			this.mcl.failedConnection();
		}
	}
	private void reConnect()
	{
		if (this.mSocket == null)
		{
			this.mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		}
		if (!this.mSocket.Connected)
		{
			try
			{
				IPAddress address = IPAddress.Parse(this._serverIP);
				IPEndPoint remoteEP = new IPEndPoint(address, this._serverPort);
				this.mSocket.BeginConnect(remoteEP, new AsyncCallback(this.connectFinish), this.mSocket);
			}
			catch (Exception ex)
			{
				Debugger.print("Err connection close :: " + ex.Message);
				this.disconnect(this.mSocket);
				this.mcl.failedConnection();
			}
		}
	}
	private void connectFinish(IAsyncResult ar)
	{
		try
		{
			((Socket)ar.AsyncState).EndConnect(ar);
		}
		catch (Exception ex)
		{
			Debugger.print("Err connection close :: " + ex.Message);
			this.disconnect(this.mSocket);
			this.mcl.failedConnection();
			return;
		}
		this.mcl.finishConnection();
	}
	private void disconnect(Socket s)
	{
		Debugger.print("socket disconnection!");
	}
	public void close()
	{
		if (this.mSocket != null)
		{
			this.mSocket.Close();
			// The next connect makes a new socket and starts its own receive loop on a clear buffer.
			this.mSocket = null;
			this.isReceive = true;
			this.reReadSet();
		}
	}
	public void sendData(JSONObject jsonUrl)
	{
		// The command id is read from the message's own cmd field, and the whole message, cmd
		// included, becomes the body.
		this.sendAPackage(jsonUrl.getInt("cmd"), jsonUrl);
	}
	private void sendAPackage(int commandId, JSONObject j)
	{
		long headerId = 1000L;
		// The body is the compressed UTF-8 JSON. The fields before it are four fixed marker bytes,
		// a length equal to the compressed size plus 16, the fixed id 1000, the command id and the
		// compressed size.
		byte[] bytes = Encoding.UTF8.GetBytes(j.print());
		byte[] compressedBytes = CompressionHelper.Compress(bytes);
		int compressedLength = compressedBytes.Length;
		ArrayList arrayList = new ArrayList();
		arrayList.Add(StreamClass.getBytes(SocketClass.HEAD0));
		arrayList.Add(StreamClass.getBytes(SocketClass.HEAD1));
		arrayList.Add(StreamClass.getBytes(SocketClass.HEAD2));
		arrayList.Add(StreamClass.getBytes(SocketClass.HEAD3));
		arrayList.Add(StreamClass.getBytes(compressedLength + 16));
		arrayList.Add(StreamClass.getBytes(headerId));
		arrayList.Add(StreamClass.getBytes(commandId));
		arrayList.Add(StreamClass.getBytes(compressedLength));
		arrayList.Add(compressedBytes);
		byte[] buffer = this.finalPackage(arrayList);
		try
		{
			// A null socket, before connect or after close, throws here and ends in the catch,
			// which reports failedConnection.
			if (this.mSocket.Connected)
			{
				this.mSocket.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(this.sendFinish), this.mSocket);
				SocketClass.Write_Data_Len += buffer.Length;
			}
			else
			{
				Debugger.print("socket connected false!");
				this.disconnect(this.mSocket);
				this.mcl.failedConnection();
			}
		}
		catch (Exception ex)
		{
			Debugger.print("recive timeout!!!!" + ex.Message);
			this.disconnect(this.mSocket);
			this.mcl.failedConnection();
		}
	}
	private byte[] finalPackage(ArrayList package)
	{
		int totalLength = 0;
		foreach (byte[] part in package)
		{
			totalLength += part.Length;
		}
		int offset = 0;
		byte[] result = new byte[totalLength];
		for (int i = 0; i < package.Count; i++)
		{
			byte[] chunk = (byte[])package[i];
			for (int j = 0; j < chunk.Length; j++)
			{
				result[offset] = chunk[j];
				offset++;
			}
		}
		return result;
	}
	private void sendFinish(IAsyncResult ar)
	{
		Socket socket = (Socket)ar.AsyncState;
		try
		{
			socket.EndSend(ar);
		}
		catch (Exception ex)
		{
			Debugger.print("Err send :: " + ex.Message);
			this.disconnect(socket);
			this.mcl.failedConnection();
			return;
		}
		// The receive loop is started once, after the first completed send; readBack re-arms it
		// after that. The lock keeps two sends that finish together from both starting it.
		lock (this.mReceiveData)
		{
			if (this.isReceive)
			{
				socket.BeginReceive(this.mReceiveData, 0, this.receiveCount(), SocketFlags.None, new AsyncCallback(this.readCallback), socket);
				this.isReceive = false;
			}
		}
	}
	private void reReadSet()
	{
		this.callFirst = 0;
		this.callMessageLength = 0;
		this.callSize = 0;
	}
	private int receiveCount()
	{
		// Caps each read at the 1024-byte receive buffer and at the space left in callByteArray,
		// so setCallByteArray never writes past its end.
		return Math.Min(this.mReceiveData.Length, this.callByteArray.Length - this.callSize);
	}
	private void setCallByteArray(byte[] b, int size)
	{
		for (int i = 0; i < size; i++)
		{
			this.callByteArray[this.callSize + i] = b[i];
		}
		this.callSize += size;
	}
	private void readCallback(IAsyncResult ar)
	{
		Socket socket = (Socket)ar.AsyncState;
		int received = 0;
		try
		{
			received = socket.EndReceive(ar);
		}
		catch (Exception ex)
		{
			Debugger.print("Err receive :: " + ex.Message);
		}
		// Zero bytes means the peer closed the connection; a failed receive, such as a reset,
		// counts the same.
		if (received <= 0)
		{
			this.disconnect(socket);
			this.mcl.failedConnection();
			return;
		}
		this.setCallByteArray(this.mReceiveData, received);
		this.readBack(socket);
	}
	private void readBack(Socket s)
	{
		// Waits for more than 32 bytes before reading the header. A frame must then be between 24
		// bytes and the 65535-byte buffer size; otherwise the buffered data is dropped and
		// failedConnection is reported.
		if (this.callSize > 32)
		{
			this.readHead(this.callByteArray);
			if (this.callMessageLength < 24 || this.callMessageLength > this.callByteArray.Length)
			{
				Debugger.print("invalid package length: " + this.callMessageLength);
				this.reReadSet();
				this.disconnect(s);
				this.mcl.failedConnection();
				return;
			}
			// A complete frame is cut off and parsed, then readBack runs again because the
			// leftover bytes may already hold the next frame; receiving resumes only once too few
			// bytes remain.
			if (this.callSize >= this.callMessageLength)
			{
				byte[] message = this.reSetData(this.callMessageLength);
				this.parseData(message);
				this.readBack(s);
				SocketClass.Read_Data_Len += message.Length;
			}
			else
			{
				s.BeginReceive(this.mReceiveData, 0, this.receiveCount(), SocketFlags.None, new AsyncCallback(this.readCallback), s);
			}
		}
		else
		{
			s.BeginReceive(this.mReceiveData, 0, this.receiveCount(), SocketFlags.None, new AsyncCallback(this.readCallback), s);
		}
	}
	/// <summary>
	/// Splits the buffer at length and moves the rest to the front: with 150 bytes held and a
	/// 124-byte frame, 26 bytes remain and callSize becomes 26.
	/// </summary>
	private byte[] reSetData(int length)
	{
		byte[] message = new byte[length];
		byte[] rest = new byte[this.callSize - length];
		for (int i = 0; i < this.callSize; i++)
		{
			if (i < length)
			{
				message[i] = this.callByteArray[i];
			}
			else
			{
				rest[i - length] = this.callByteArray[i];
			}
		}
		this.reReadSet();
		this.setCallByteArray(rest, rest.Length);
		return message;
	}
	private void readHead(byte[] reData)
	{
		// callFirst latches so the header is read once per frame; reReadSet clears it.
		if (this.callSize > 32 && this.callFirst == 0)
		{
			StreamClass streamClass = new StreamClass(reData);
			streamClass.readByte();
			streamClass.readByte();
			streamClass.readByte();
			streamClass.readByte();
			int bodyLength = streamClass.readInt();
			// The frame size is the length field plus 8, so a 100-byte compressed body is sent
			// with 116 and read back as a 124-byte frame.
			this.callMessageLength = bodyLength + 8;
			this.callFirst = 1;
		}
	}
	private void parseData(byte[] b)
	{
		StreamClass streamClass = new StreamClass(b);
		// Skips the marker bytes, length, id and command id to reach the body's byte count.
		streamClass.readByte();
		streamClass.readByte();
		streamClass.readByte();
		streamClass.readByte();
		streamClass.readInt();
		streamClass.readLong();
		streamClass.readInt();
		int dataLength = streamClass.readInt();
		// 24 bytes of header come before the body, so a count past the frame's end is rejected and
		// the frame is dropped, while the receive loop carries on.
		if (dataLength < 0 || dataLength > b.Length - 24)
		{
			Debugger.print("invalid data length: " + dataLength);
			return;
		}
		string text = streamClass.readUTF8(dataLength);
		Debugger.print("RequestFinsh " + text.Length + " , result:" + text);
		this.mcl.receiveJSON(text);
	}
}
