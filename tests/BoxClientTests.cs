/*
 * Integration tests that start one box server on free loopback ports for the whole class and drive
 * a socket client against it. Each test connects through Connect, whose handler pushes every
 * received package into a blocking queue. Next then drains that queue until a package with the
 * wanted reply code arrives and decodes it into a ServiceRetData. Requests are built with
 * BMessage.GetBytes, and answers are matched only by reply code, so packages with any other code
 * are dropped while waiting.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using SelveRel.BoxClient;
using SelveRel.Interface.Default;
using SelveRel.Utils;
using Xunit;

namespace Tests
{
    /// <summary>The box server stand-in on free loopback ports, started once for the tests that need it.</summary>
    public class BoxServerFixture : IDisposable
    {
        public BoxServer.Server Server { get; private set; }
        public int Port { get; private set; }
        public int HttpPort { get; private set; }

        public BoxServerFixture()
        {
            // Both the socket port and the HTTP port come from FreePort; the HTTP port also goes
            // into the base URL handed to the server.
            Port = FreePort();
            HttpPort = FreePort();
            // The data file path is relative to the test binary's base directory and climbs four
            // levels to reach the stubs folder.
            Server = new BoxServer.Server(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/BoxServer/data.json"), "http://127.0.0.1:" + HttpPort);
            Server.Start(new[] { Port }, HttpPort);
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick an unused port; the listener is stopped at once so that
            // number can be given to the server.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    public class BoxClientTests : IClassFixture<BoxServerFixture>
    {
        private readonly BoxServerFixture fixture;
        /// <summary>
        /// xUnit makes a new test class instance for each test, so each test gets its own queue,
        /// filled by the OnRecved handler of the clients made by Connect.
        /// </summary>
        private readonly BlockingCollection<MessagePackage> received = new BlockingCollection<MessagePackage>();

        public BoxClientTests(BoxServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private BoxSocketClient Connect()
        {
            var client = new BoxSocketClient("test", "127.0.0.1", fixture.Port, new WelcomInfo("盒子;box", string.Empty));
            // The handler is attached before MyConnect so that no package arriving right after the
            // connection opens is missed.
            client.OnRecved += (s, e) => received.Add(e);
            client.MyConnect();
            Assert.True(client.Connected);
            return client;
        }

        private ServiceRetData Next(int code)
        {
            MessagePackage p;
            // Each TryTake waits up to 10000 ms, and a non-matching package restarts that wait, so
            // the timeout is thrown only after 10 s with nothing received, not 10 s in total.
            while (received.TryTake(out p, 10000))
            {
                if (p.Code == code)
                {
                    return BMessage.GetResult(p.ClientName, p.Data, p.Is7z);
                }
            }
            throw new TimeoutException("no " + code);
        }

        [Fact]
        public void LoginIsAcceptedForAKnownUserAndRefusedForAWrongPassword()
        {
            var client = Connect();
            // The two logins differ only in the password and the last GetBytes flag, so both
            // settings of that flag are exercised.
            client.Send(BMessage.GetBytes("test", 16002, new UserRegInfo { Name = "tester", Password = EncryptString.DESEncrypt("pass123", "<DES_KEY>") }, true));
            var ok = Next(26002);
            Assert.Equal(0, ok.Code);
            Assert.Equal("tester", ok.Data.Tables["UserInfo"].Rows[0]["UserName"]);

            client.Send(BMessage.GetBytes("test", 16002, new UserRegInfo { Name = "tester", Password = EncryptString.DESEncrypt("wrong", "<DES_KEY>") }, false));
            var refused = Next(26002);
            // A refusal is recognised by any negative code plus a non-empty message, not by one
            // particular code.
            Assert.True(refused.Code < 0);
            Assert.False(string.IsNullOrEmpty(refused.Message));

            client.Disconnect();
            Assert.False(client.Connected);
        }

        [Fact]
        public void ASavedConfigComesBackWholeCompressedOrNot()
        {
            var client = Connect();
            // 200000 copies of one character make the config large; it is saved with the flag
            // false and read back with true, and the text must still compare equal.
            string big = new string('配', 200000);
            var use = new AssistUse { UserName = "tester", GameAssistName = "MGame", ConfigID = "1", ConfigFile = "{\"Index\":\"1\",\"Name\":\"" + big + "\"}" };
            client.Send(BMessage.GetBytes("test", 10018, use, false));
            Assert.Equal(0, Next(20018).Code);

            client.Send(BMessage.GetBytes("test", 19001, use, true));
            // Here request 19001 is answered under 22017, while the other requests are answered
            // under their own code plus 10000 (16002 to 26002, 10018 to 20018).
            var config = Next(22017);
            Assert.Equal(use.ConfigFile, config.Data.Tables[0].Rows[0]["ConfigFile"]);
            client.CloseClientSocket();
        }

        [Fact]
        public void ConnectingToAClosedPortLeavesTheClientDisconnected()
        {
            // Nothing listens on a port just freed by FreePort; this uses the other constructor
            // and Connect rather than MyConnect.
            var client = new BoxSocketClient("127.0.0.1", BoxServerFixture.FreePort(), new WelcomInfo("盒子;box", "u"));
            client.Connect();
            Assert.False(client.Connected);
        }
    }
}
