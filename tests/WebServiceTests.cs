/*
 * Drives the web service end to end. Each QSMService call passes through QSMCom and remoting to
 * the instrument server that Server starts in this process, and on to a simulated pump. xUnit
 * builds a new instance for each test, so every test gets its own pump under a fresh system name.
 * Results are read from the page that GetControlStatusXml returns, or from the pump's raw
 * StatusXml. Parallel test runs are turned off for the assembly, so the tests that redirect the
 * console or stop the server's channel run alone.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Xml;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
    /// <summary>
    /// The web service's jobs: QSMService -> QSMCom (remoting) -> RemoteCoreQSM -> simulated pump.
    /// </summary>
    public class WebServiceTests
    {
        private readonly QSMService service = new QSMService();
        private readonly RemoteCoreQSM pump;
        private readonly string sys;

        public WebServiceTests()
        {
            // NewPump bumps a shared counter, so the names run QSM1, QSM2 and so on.
            pump = Server.NewPump(out sys);
        }

        private XmlDocument Status()
        {
            return Server.Xml(service.GetControlStatusXml(sys));
        }

        /// <summary>
        /// The path is taken relative to the page element; a path that matches nothing throws a
        /// NullReferenceException on InnerText.
        /// </summary>
        private string Page(string path)
        {
            return Status().SelectSingleNode("/*/Page/" + path).InnerText;
        }

        /// <summary>
        /// Six equal flags, which is the length each of PrimePump's array arguments gets in these
        /// tests.
        /// </summary>
        private static bool[] All(bool value)
        {
            return new bool[] { value, value, value, value, value, value };
        }

        [Fact]
        public void SetFlowParametersShowsFlowCompositionPressureAndState()
        {
            service.SetFlowParameters(sys, 1.5f, 60, 40, 0, 0);

            XmlNode state = Status().SelectSingleNode("/*/Page/ControlsState");
            // Flow is shown with three decimals and each composition with one. The pressure of
            // 3000 psi is not set by this call.
            Assert.Equal("1.500", state["cwl_FlowStatus"]["Text"].InnerText);
            Assert.Equal(new[] { "60.0", "40.0", "0.0", "0.0" },
                new[] { "A", "B", "C", "D" }.Select(l => state["cwl_Comp" + l]["Text"].InnerText));
            Assert.Equal("3000", state["crl_PressureStatus"]["Text"].InnerText);
            Assert.Equal("psi", state["cl_PressureUnits"]["Text"].InnerText);
            Assert.Equal("Ready", state["crl_State"]["Text"].InnerText);
        }

        [Fact]
        public void ValvePositionIsShownZeroBasedAndALineWithoutValveIsRefused()
        {
            // The refused call is detected through console output. The console is restored in
            // finally even if a call throws.
            StringWriter log = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(log);
            try
            {
                service.SetSolventSelectionValvePosition(sys, 3, 2);
                service.SetSolventSelectionValvePosition(sys, 0, 2);
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Equal("1", Page("ControlsState/csl_D/Selection"));
            Assert.Equal("255", Server.Xml(pump.StatusXml).DocumentElement["SolventSelectionValveAPosition"].InnerText);
            Assert.Contains("Failed to SetSolventSelectionValvePosition because specified solvent line not supported", log.ToString());
        }

        [Fact]
        public void PrimeRunsForItsTimeAndASecondPrimeIsNotSent()
        {
            // The second prime is sent while the short first one is still running. IsPriming must
            // then turn false within five seconds, polled every 50 ms.
            service.PrimePump(sys, 0.01f, All(true), All(false), All(false), All(false));
            Assert.Equal("true", Page("GeneralStatus/IsPriming"));

            service.PrimePump(sys, 1f, All(true), All(false), All(false), All(false));

            Assert.True(Server.WaitFor(() => Page("GeneralStatus/IsPriming") == "false", 5));
        }

        [Fact]
        public void PrimeSealWashToggles()
        {
            // Each call flips the seal wash, so two calls end where the test began.
            service.PrimeSealWash(sys);
            Assert.Equal("true", Page("GeneralStatus/IsSealWashActive"));

            service.PrimeSealWash(sys);
            Assert.Equal("false", Page("GeneralStatus/IsSealWashActive"));
        }

        [Fact]
        public void StopPumpStopsTheFlow()
        {
            service.SetFlowParameters(sys, 1.0f, 100, 0, 0, 0);
            service.StopPump(sys);

            Assert.Equal("0.000", Page("ControlsState/cwl_FlowStatus/Text"));
        }

        [Fact]
        public void ResetInstrumentDuringAPrimeReturnsToIdleWithNoFlow()
        {
            service.PrimePump(sys, 1f, All(true), All(false), All(false), All(false));
            // Reset is sent while the prime is still running. The raw State is then read from the
            // pump itself.
            service.ResetInstrument(sys);

            Assert.Equal("false", Page("GeneralStatus/IsPriming"));
            Assert.Equal("0.000", Page("ControlsState/cwl_FlowStatus/Text"));
            Assert.Equal("Idle", Server.Xml(pump.StatusXml).DocumentElement["State"].InnerText);
        }

        [Fact]
        public void StatusFailsWhileTheServerIsStopped()
        {
            // The channel is restarted in finally, because every later test reaches the server
            // through it.
            IChannelReceiver channel = (IChannelReceiver)ChannelServices.GetChannel("InstrumentServer");
            channel.StopListening(null);
            try
            {
                Assert.ThrowsAny<Exception>(() => new QSMService().GetControlStatusXml(sys));
            }
            finally
            {
                channel.StartListening(null);
            }
        }

        [Fact]
        public void StatusIsNullWhenThePumpCannotBeRead()
        {
            // A plain object replaces the pump's interface, so reading the status fails and
            // GetControlStatusXml returns null instead of throwing.
            InstrCom.RegisterInstrumentInterface(sys, new object());

            Assert.Null(service.GetControlStatusXml(sys));
        }

        [Fact]
        public void CommandsAreRefusedWhileExclusive()
        {
            // Sim reaches the simulated pump through RemoteCoreQSM's private serverLib field.
            // While the pump is exclusive, neither the flow change nor the seal wash prime may
            // take effect.
            Server.Sim(pump).IsExclusive = true;
            service.SetFlowParameters(sys, 2.0f, 100, 0, 0, 0);
            service.PrimeSealWash(sys);

            Assert.Equal("0.000", Page("ControlsState/cwl_FlowStatus/Text"));
            Assert.Equal("true", Page("GeneralStatus/Exclusive"));
            Assert.Equal("false", Page("GeneralStatus/IsSealWashActive"));
        }

        [Fact]
        public void SealWashIsRefusedWhileOffline()
        {
            // Taking the simulated pump offline must show on the page and block the seal wash
            // prime.
            Server.Sim(pump).IsOnline = false;
            service.PrimeSealWash(sys);

            Assert.Equal("true", Page("GeneralStatus/Offline"));
            Assert.Equal("false", Page("GeneralStatus/IsSealWashActive"));
        }
    }
}
