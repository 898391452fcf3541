// Stand-in for Microsoft SQL Server: listens for TDS clients on 127.0.0.1:1433 and serves each one
// on its own thread with its own PostgreSQL connection (see Sesion).
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int puerto = args.Length > 0 ? int.Parse(args[0]) : 1433;
			TcpListener servidor = new TcpListener(IPAddress.Loopback, puerto);
			servidor.Start();
			Console.WriteLine("SQL Server (PostgreSQL) en 127.0.0.1:" + puerto);
			while (true)
			{
				TcpClient cliente = servidor.AcceptTcpClient();
				new Thread(() => new Sesion(cliente).Atender()) { IsBackground = true }.Start();
			}
		}
	}
}
