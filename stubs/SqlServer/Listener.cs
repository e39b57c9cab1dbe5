// Stand-in for SQL Server: a listener on 127.0.0.1 that speaks enough TDS 7.4 (the protocol of
// System.Data.SqlClient) for the programs' queries: pre-login without encryption, the login
// checked against the logins file, and SQL batches run on the SQLite file of the database named
// at login, their rows sent back with types taken from SQLite's values. It also creates a
// database from SQL scripts (see Main).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	public class Listener
	{
		private TcpListener m_tcpListener;
		private List<TcpClient> m_clients = new List<TcpClient>();

		/// <summary>Port 0 takes a free port; Port tells which once started.</summary>
		public Listener(int nPort)
		{
			m_tcpListener = new TcpListener(IPAddress.Loopback, nPort);
		}

		public int Port
		{
			get { return ((IPEndPoint)m_tcpListener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			m_tcpListener.Start();
			Thread thread = new Thread(AcceptClients);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			m_tcpListener.Stop();
			lock (m_clients)
				foreach (TcpClient client in m_clients)
					client.Close();
		}

		private void AcceptClients()
		{
			try
			{
				while (true)
				{
					TcpClient client = m_tcpListener.AcceptTcpClient();
					lock (m_clients)
						m_clients.Add(client);
					Thread thread = new Thread(delegate() { Serve(client); });
					thread.IsBackground = true;
					thread.Start();
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void Serve(TcpClient client)
		{
			try
			{
				new TdsSession(client.GetStream()).Run();
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			finally
			{
				client.Close();
				lock (m_clients)
					m_clients.Remove(client);
			}
		}

		/// <summary>
		/// "SqlServerStandIn [port]" listens on 127.0.0.1 at the port (else SQLDBCOMPARE_PORT, else
		/// 1433) until stopped; "SqlServerStandIn create database [script.sql ...]" makes a new
		/// database in the data folder and runs the scripts' batches (separated by GO lines) in it.
		/// </summary>
		static int Main(string[] args)
		{
			if (args.Length >= 2 && args[0].ToLowerInvariant() == "create")
				return Create(args[1], args);

			int nPort = 1433;
			string strPort = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SQLDBCOMPARE_PORT");
			if (args.Length > 1 || (!string.IsNullOrEmpty(strPort) && !int.TryParse(strPort, out nPort)))
			{
				Console.WriteLine("Syntax: SqlServerStandIn [port]");
				Console.WriteLine("        SqlServerStandIn create database [script.sql ...]");
				return 1;
			}
			Listener listener = new Listener(nPort);
			listener.Start();
			Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + listener.Port
				+ " for the databases in " + Storage.DataFolder + ".  Press Ctrl+C to stop it.");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		private static int Create(string strDatabase, string[] args)
		{
			string strFile = Path.Combine(Storage.DataFolder, strDatabase + ".db");
			if (File.Exists(strFile))
			{
				Console.WriteLine("Database '" + strDatabase + "' already exists.");
				return 1;
			}
			Directory.CreateDirectory(Storage.DataFolder);
			SqliteConnection.CreateFile(strFile);
			string strError = null;
			using (SqliteConnection conn = Storage.OpenDatabase(strDatabase))
			using (SqliteBatch batch = new SqliteBatch(strDatabase))
			{
				Storage.EnsureObjectTable(conn);
				for (int i = 2; i < args.Length && strError == null; i++)
				{
					foreach (string strBatch in Regex.Split(File.ReadAllText(args[i]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
					{
						try
						{
							if (!Storage.SaveObjectText(conn, strBatch.Trim('\r', '\n')))
								foreach (StatementResult result in batch.Run(strBatch))
									;
						}
						catch (Exception ex)
						{
							strError = args[i] + ": " + ex.Message;
							break;
						}
					}
				}
			}
			if (strError != null)
			{
				File.Delete(strFile);
				Console.WriteLine(strError);
				return 1;
			}
			Console.WriteLine("Database '" + strDatabase + "' created in " + Storage.DataFolder + ".");
			return 0;
		}
	}

	/// <summary>One client connection: reads TDS messages and writes the replies.</summary>
	class TdsSession
	{
		const byte SQLBATCH = 0x01, REPLY = 0x04, ATTENTION = 0x06, LOGIN7 = 0x10, PRELOGIN = 0x12;
		const ushort DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
		// Latin1_General, case and accent insensitive (LCID 1033, sort id 52).
		static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

		private Stream m_stream;
		private int m_nPacketSize = 4096;
		private string m_strDatabase = "";
		private MemoryStream m_reply = new MemoryStream();
		private BinaryWriter m_writer;
		private bool m_bDonePending = false;
		private ushort m_nDoneStatus = 0;
		private ushort m_nDoneCommand = 0;
		private long m_nDoneCount = 0;

		public TdsSession(Stream stream)
		{
			m_stream = stream;
			m_writer = new BinaryWriter(m_reply, Encoding.Unicode);
		}

		public void Run()
		{
			byte nType;
			byte[] message;
			while ((message = ReadMessage(out nType)) != null)
			{
				switch (nType)
				{
					case PRELOGIN:
						PreLogin();
						break;
					case LOGIN7:
						if (!Login(message))
						{
							Send();
							return;
						}
						break;
					case SQLBATCH:
						Batch(message);
						break;
					case ATTENTION:
						Done(DONE_ATTN, 0, 0);
						break;
					default:
						Error(50000, 16, "The SQL Server stand-in takes no TDS message of type " + nType + ".");
						Done(DONE_ERROR, 0, 0);
						break;
				}
				Send();
			}
		}

		private byte[] ReadMessage(out byte nType)
		{
			MemoryStream message = new MemoryStream();
			byte[] header = new byte[8];
			nType = 0;
			do
			{
				if (!ReadFully(header))
					return null;
				nType = header[0];
				byte[] data = new byte[((header[2] << 8) | header[3]) - 8];
				if (!ReadFully(data))
					return null;
				message.Write(data, 0, data.Length);
			}
			while ((header[1] & 0x01) == 0);	// up to the packet marked end of message
			return message.ToArray();
		}

		private bool ReadFully(byte[] buffer)
		{
			for (int nRead = 0, n; nRead < buffer.Length; nRead += n)
				if ((n = m_stream.Read(buffer, nRead, buffer.Length - nRead)) <= 0)
					return false;
			return true;
		}

		/// <summary>Sends the reply written so far in packets of the agreed size.</summary>
		private void Send()
		{
			FlushDone(false);
			byte[] data = m_reply.ToArray();
			m_reply.SetLength(0);
			int nOffset = 0;
			byte nPacket = 1;
			do
			{
				int nLength = Math.Min(m_nPacketSize - 8, data.Length - nOffset);
				byte[] packet = new byte[nLength + 8];
				packet[0] = REPLY;
				packet[1] = (byte)(nOffset + nLength == data.Length ? 0x01 : 0x00);
				packet[2] = (byte)((nLength + 8) >> 8);
				packet[3] = (byte)(nLength + 8);
				packet[6] = nPacket++;
				Buffer.BlockCopy(data, nOffset, packet, 8, nLength);
				m_stream.Write(packet, 0, packet.Length);
				nOffset += nLength;
			}
			while (nOffset < data.Length);
			m_stream.Flush();
		}

		private void PreLogin()
		{
			// Options (token, offset, length): version, encryption, instance, thread id, MARS.
			byte[] reply = {
				0x00, 0, 26, 0, 6,  0x01, 0, 32, 0, 1,  0x02, 0, 33, 0, 1,  0x03, 0, 34, 0, 0,  0x04, 0, 34, 0, 1,  0xFF,
				11, 0, 0, 0, 0, 0,	// version 11.0
				0x02,	// encryption not supported
				0x00,	// the instance name is right
				0x00 };	// no MARS
			m_writer.Write(reply);
		}

		private bool Login(byte[] login)
		{
			int nPacketSize = BitConverter.ToInt32(login, 8);
			if (nPacketSize >= 512 && nPacketSize <= 32767)
				m_nPacketSize = nPacketSize;
			bool bTrusted = (login[25] & 0x80) != 0;	// fIntSecurity of OptionFlags2
			string strLogin = bTrusted ? Environment.UserName : LoginString(login, 40);
			// The password is sent with each byte's halves swapped and XORed with 0xA5.
			int nPassword = BitConverter.ToUInt16(login, 44);
			byte[] password = new byte[BitConverter.ToUInt16(login, 46) * 2];
			for (int i = 0; i < password.Length; i++)
			{
				int b = login[nPassword + i] ^ 0xA5;
				password[i] = (byte)((b >> 4) | (b << 4));
			}
			string strDatabase = LoginString(login, 68);
			if (strDatabase.Length == 0)
				strDatabase = "master";

			if (!Storage.IsValidLogin(bTrusted, strLogin, Encoding.Unicode.GetString(password)))
			{
				Error(18456, 14, Storage.LoginFailedMessage(strLogin));
				Done(DONE_ERROR, 0, 0);
				return false;
			}
			try
			{
				Storage.DatabaseFile(strDatabase);
			}
			catch (ArgumentException ex)
			{
				Error(4060, 11, ex.Message);
				Error(18456, 14, Storage.LoginFailedMessage(strLogin));
				Done(DONE_ERROR, 0, 0);
				return false;
			}
			m_strDatabase = strDatabase;

			EnvChange(1, strDatabase, "master");
			Token(0xE3);	// ENVCHANGE of the collation
			m_writer.Write((ushort)(1 + 1 + Collation.Length + 1));
			m_writer.Write((byte)7);
			m_writer.Write((byte)Collation.Length);
			m_writer.Write(Collation);
			m_writer.Write((byte)0);

			byte[] name = Encoding.Unicode.GetBytes("SQL Server stand-in");
			Token(0xAD);	// LOGINACK: T-SQL, TDS 7.4, program name and version 11.0
			m_writer.Write((ushort)(1 + 4 + 1 + name.Length + 4));
			m_writer.Write((byte)1);
			m_writer.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
			m_writer.Write((byte)(name.Length / 2));
			m_writer.Write(name);
			m_writer.Write(new byte[] { 11, 0, 0, 0 });

			EnvChange(4, m_nPacketSize.ToString(CultureInfo.InvariantCulture), "4096");
			Done(0, 0, 0);
			return true;
		}

		private static string LoginString(byte[] login, int nAt)
		{
			return Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, nAt), BitConverter.ToUInt16(login, nAt + 2) * 2);
		}

		/// <summary>
		/// Runs the batch on the database's file: a CREATE PROCEDURE or FUNCTION is kept in the
		/// object table, anything else goes to SQLite statement by statement.
		/// </summary>
		private void Batch(byte[] message)
		{
			int nHeaders = BitConverter.ToInt32(message, 0);	// ALL_HEADERS come first
			string strSql = Encoding.Unicode.GetString(message, nHeaders, message.Length - nHeaders);
			try
			{
				using (SqliteConnection conn = Storage.OpenDatabase(m_strDatabase))
				{
					if (Storage.SaveObjectText(conn, strSql))
					{
						Done(0, 0, 0);
						return;
					}
				}
				using (SqliteBatch batch = new SqliteBatch(m_strDatabase))
				{
					foreach (StatementResult result in batch.Run(strSql))
					{
						if (result.Columns != null)
						{
							Rows(result);
							Done(DONE_COUNT, 0xC1, result.Rows.Count);
						}
						else
						{
							Done(result.bChangesRows ? DONE_COUNT : (ushort)0, 0, result.nChanged);
						}
					}
				}
				if (!m_bDonePending)
					Done(0, 0, 0);
			}
			catch (Exception ex)
			{
				Error(50000, 16, ex.Message);
				Done(DONE_ERROR, 0, 0);
			}
		}

		/// <summary>
		/// Writes COLMETADATA and the ROW tokens. A column's type follows its values: integers are
		/// int (bigint past int's range), reals float, texts nvarchar, blobs varbinary, integers
		/// with reals float, other mixtures nvarchar; a column of nulls only is int.
		/// </summary>
		private void Rows(StatementResult result)
		{
			int nColumns = result.Columns.Length;
			int[] kinds = new int[nColumns];	// 0 null, 1 integer, 2 real, 3 text, 4 blob
			bool[] bLarge = new bool[nColumns];	// bigint, or longer than nvarchar(4000) / varbinary(8000)
			foreach (object[] row in result.Rows)
			{
				for (int i = 0; i < nColumns; i++)
				{
					int nKind = row[i] is long ? 1 : row[i] is double ? 2 : row[i] is string ? 3 : row[i] is byte[] ? 4 : 0;
					if (nKind != 0 && kinds[i] != 0 && nKind != kinds[i])
						nKind = (nKind < 3 && kinds[i] < 3) ? 2 : 3;
					if (nKind != 0)
						kinds[i] = nKind;
				}
			}
			foreach (object[] row in result.Rows)
				for (int i = 0; i < nColumns; i++)
					if (row[i] != null)
						bLarge[i] |= kinds[i] == 1 ? ((long)row[i] < int.MinValue || (long)row[i] > int.MaxValue)
							: kinds[i] == 3 ? Text(row[i]).Length > 4000 : kinds[i] == 4 ? ((byte[])row[i]).Length > 8000 : false;

			Token(0x81);
			m_writer.Write((ushort)nColumns);
			for (int i = 0; i < nColumns; i++)
			{
				m_writer.Write((uint)0);	// user type
				m_writer.Write((ushort)0x0001);	// nullable
				switch (kinds[i])
				{
					case 2:
						m_writer.Write(new byte[] { 0x6D, 8 });	// FLTN
						break;
					case 3:
						m_writer.Write((byte)0xE7);	// NVARCHAR
						m_writer.Write((ushort)(bLarge[i] ? 0xFFFF : 8000));
						m_writer.Write(Collation);
						break;
					case 4:
						m_writer.Write((byte)0xA5);	// BIGVARBINARY
						m_writer.Write((ushort)(bLarge[i] ? 0xFFFF : 8000));
						break;
					default:
						m_writer.Write(new byte[] { 0x26, (byte)(bLarge[i] ? 8 : 4) });	// INTN
						break;
				}
				BVarChar(result.Columns[i]);
			}

			foreach (object[] row in result.Rows)
			{
				m_writer.Write((byte)0xD1);
				for (int i = 0; i < nColumns; i++)
				{
					object value = row[i];
					if (kinds[i] == 3 || kinds[i] == 4)
					{
						byte[] data = value == null ? null : kinds[i] == 3 ? Encoding.Unicode.GetBytes(Text(value)) : (byte[])value;
						if (!bLarge[i])
						{
							m_writer.Write((ushort)(data == null ? 0xFFFF : data.Length));
							if (data != null)
								m_writer.Write(data);
						}
						else
						{
							// nvarchar(max) and varbinary(max) go as length, one chunk and a 0 terminator.
							m_writer.Write(data == null ? ulong.MaxValue : (ulong)data.Length);
							if (data != null && data.Length > 0)
							{
								m_writer.Write(data.Length);
								m_writer.Write(data);
							}
							if (data != null)
								m_writer.Write(0);
						}
					}
					else if (value == null)
					{
						m_writer.Write((byte)0);
					}
					else if (kinds[i] == 2)
					{
						m_writer.Write((byte)8);
						m_writer.Write(Convert.ToDouble(value));
					}
					else
					{
						m_writer.Write((byte)(bLarge[i] ? 8 : 4));
						if (bLarge[i])
							m_writer.Write((long)value);
						else
							m_writer.Write((int)(long)value);
					}
				}
			}
		}

		private static string Text(object value)
		{
			if (value is byte[])
				return "0x" + BitConverter.ToString((byte[])value).Replace("-", "");
			if (value is double)
				return ((double)value).ToString("R", CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>A token goes after the DONE of the statement before, which says more follows.</summary>
		private void Token(byte nToken)
		{
			FlushDone(true);
			m_writer.Write(nToken);
		}

		private void Done(ushort nStatus, ushort nCommand, long nCount)
		{
			FlushDone(true);
			m_bDonePending = true;
			m_nDoneStatus = nStatus;
			m_nDoneCommand = nCommand;
			m_nDoneCount = nCount;
		}

		private void FlushDone(bool bMore)
		{
			if (!m_bDonePending)
				return;
			m_bDonePending = false;
			m_writer.Write((byte)0xFD);
			m_writer.Write((ushort)(m_nDoneStatus | (bMore ? DONE_MORE : 0)));
			m_writer.Write(m_nDoneCommand);
			m_writer.Write(m_nDoneCount);
		}

		private void EnvChange(byte nType, string strNew, string strOld)
		{
			Token(0xE3);
			m_writer.Write((ushort)(1 + 1 + strNew.Length * 2 + 1 + strOld.Length * 2));
			m_writer.Write(nType);
			BVarChar(strNew);
			BVarChar(strOld);
		}

		/// <summary>ERROR token: number, state 1, class (severity), message, server, procedure, line.</summary>
		private void Error(int nNumber, byte nClass, string strMessage)
		{
			Token(0xAA);
			string strServer = Environment.MachineName;
			m_writer.Write((ushort)(4 + 1 + 1 + 2 + strMessage.Length * 2 + 1 + strServer.Length * 2 + 1 + 4));
			m_writer.Write(nNumber);
			m_writer.Write((byte)1);
			m_writer.Write(nClass);
			m_writer.Write((ushort)strMessage.Length);
			m_writer.Write(Encoding.Unicode.GetBytes(strMessage));
			BVarChar(strServer);
			BVarChar("");
			m_writer.Write(1);
		}

		private void BVarChar(string strValue)
		{
			m_writer.Write((byte)strValue.Length);
			m_writer.Write(Encoding.Unicode.GetBytes(strValue));
		}
	}
}
