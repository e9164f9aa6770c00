/*
 * Checks how QSMCom turns an instrument status into its control page without a real pump. The Page
 * helper builds a status document and registers a StatusProxy that returns it under the name
 * "mapped". It then parses the page that GetControlStatusXml builds from that status. The theories
 * read state text, error flags and the valve D selection from that page, and one fact asks for a
 * name that is never registered.
 */
using System.Xml;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
    /// <summary>
    /// The rules of QSMCom's page status: state and message mapping, and valve selections.
    /// </summary>
    public class QSMComTests
    {
        /// <summary>
        /// Only the state, function, text ID, alarm text and valve D position vary. Flow, pressure
        /// and composition are fixed, and valves A to C stay at 255.
        /// </summary>
        private static XmlNode Page(string state, string function, string textId, string alarm, int valveD = 1)
        {
            string status = "<S><State>" + state + "</State><Function>" + function + "</Function><FunctionTextID>" + textId +
                "</FunctionTextID><LedAlarm><Text>" + alarm + "</Text></LedAlarm><LedState>Ok</LedState><IsExclusive>false</IsExclusive>" +
                "<SealWashPumpState>Off</SealWashPumpState><Flow>0</Flow><Pressure>0</Pressure><CompositionA>100</CompositionA>" +
                "<CompositionB>0</CompositionB><CompositionC>0</CompositionC><CompositionD>0</CompositionD>" +
                "<SolventSelectionValveAPosition>255</SolventSelectionValveAPosition><SolventSelectionValveBPosition>255</SolventSelectionValveBPosition>" +
                "<SolventSelectionValveCPosition>255</SolventSelectionValveCPosition><SolventSelectionValveDPosition>" + valveD +
                "</SolventSelectionValveDPosition></S>";
            // The proxy answers StatusXml with this string, IsOnLine with true and any other call
            // with false.
            InstrCom.RegisterInstrumentInterface("mapped", new StatusProxy(status).GetTransparentProxy());
            return Server.Xml(new QSMCom().GetControlStatusXml("mapped")).SelectSingleNode("/*/Page");
        }

        /// <summary>
        /// An Error state shows the alarm text, or "Error" when the alarm is empty. Running shows
        /// "Running" unless the function is Prime, which gives "Prime: " plus the text ID.
        /// Otherwise the text ID is shown, except that "Stopped" and "Waiting" give an empty
        /// message.
        /// </summary>
        [Theory]
        [InlineData("Error", "None", "", "Over pressure", "Over pressure", "true")]
        [InlineData("Error", "None", "", "", "Error", "true")]
        [InlineData("Running", "Inject", "Injecting", "", "Running", "false")]
        [InlineData("Running", "Prime", "Priming solvents", "", "Prime: Priming solvents", "false")]
        [InlineData("Initializing", "None", "Homing", "", "Homing", "false")]
        [InlineData("Idle", "Equilibration", "Equilibrating", "", "Equilibrating", "false")]
        [InlineData("Idle", "None", "Stopped", "", "", "false")]
        [InlineData("Getting Ready", "None", "Synchronizing start of run", "", "Synchronizing start of run", "false")]
        [InlineData("Getting Ready", "None", "Waiting", "", "", "false")]
        [InlineData("Ready", "None", "", "", "Ready", "false")]
        public void StateAndMessage(string state, string function, string textId, string alarm, string text, string error)
        {
            XmlNode page = Page(state, function, textId, alarm);

            // The same text and error flag must appear both in the crl_State control and in the
            // general status.
            Assert.Equal(text, page["ControlsState"]["crl_State"]["Text"].InnerText);
            Assert.Equal(error, page["ControlsState"]["crl_State"]["Error"].InnerText);
            Assert.Equal(error, page["GeneralStatus"]["Error"].InnerText);
            Assert.Equal(text, page["GeneralStatus"]["StatusMessage"].InnerText);
        }

        /// <summary>
        /// Positions 3 and 6 come out one lower, while 7 and 255 both give selection 0.
        /// </summary>
        [Theory]
        [InlineData(3, "2")]
        [InlineData(6, "5")]
        [InlineData(7, "0")]
        [InlineData(255, "0")]
        public void ValvePositionToSelection(int position, string selection)
        {
            Assert.Equal(selection, Page("Idle", "None", "", "", position)["ControlsState"]["csl_D"]["Selection"].InnerText);
        }

        [Fact]
        public void NoInstrumentShowsOfflineAndSafeLed()
        {
            XmlNode page = Server.Xml(new QSMCom().GetControlStatusXml("no such system")).SelectSingleNode("/*/Page");

            Assert.Equal("true", page["GeneralStatus"]["Offline"].InnerText);
            // The flow LED's selection is the integer value of LED.Mode.Safe, written as text.
            Assert.Equal(((int)LED.Mode.Safe).ToString(), page["ControlsState"]["lsc_Flow"]["Selection"].InnerText);
        }
    }
}
