/*
 * Fills the leak test Results tab from an XML results node, turns the same kind of XML into a
 * plain-text report, checks the parameter text boxes, and handles abort and close for the pump.
 * DisplayResults keeps the node's outer XML in resultsXML for printing and enables the print
 * button only after every label is filled; ClearResults blanks the same labels and disables
 * printing again. The labels and the report pick the accumulator and primary result text by the
 * same rule: the compress result, unless it equals a given enumeration string, in which case the
 * monitor result. Numeric report fields pass through convertToFloat, which parses with a fixed "."
 * separator.
 */
using System;
using System.Xml;
using System.Text;
using System.Globalization;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Controls;

using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.CommonForms;
using Talrelor.DALLENOR.Remote.ServerLibEnum;


namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Represents the core QSM Leak Test dialog
	/// </summary>
	public partial class CoreQSMLeakTest : DiagDialogBaseClass
	{
		//Instance Members
		private static QSM_LEAK_TEST_END_POINTS paramEndPoint;

		/// <summary>
		/// Copies each result element into its label. A missing element makes the indexer return
		/// null, so reading InnerText throws; the exception is logged, labels already set keep
		/// their new text, and the print button is not enabled by this call.
		/// </summary>
		protected override void DisplayResults(XmlNode resultsRoot)
		{
			// resultsXML is saved first, so it is stored even if a later element is missing.
			try
			{
				//Save XML for printing
				resultsXML = resultsRoot.OuterXml;

				//load the results into the labels
				if (resultsRoot["AccCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_12"))
				{
					// The compress result is shown unless it equals the Result_12 enumeration
					// string; in that case the monitor result is shown instead.
					resultsAccExplanationLabel.Text = resultsRoot["AccCompressResult"].InnerText;
				}
				else
				{
					resultsAccExplanationLabel.Text = resultsRoot["AccMonitorResult"].InnerText;
				}
				// The primary side uses the same rule as the accumulator, but compares against
				// Result_28 rather than Result_12.
				if (resultsRoot["PriCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_28"))
				{
					resultsPriExplanationLabel.Text = resultsRoot["PriCompressResult"].InnerText;
				}
				else
				{
					resultsPriExplanationLabel.Text = resultsRoot["PriMonitorResult"].InnerText;
				}
				resultsAccLeakRateLabel.Text = resultsRoot["AccLeakRateDuringAccMonitoring"].InnerText;
				resultsPriLeakRateLabel.Text = resultsRoot["PriLeakRate"].InnerText;
				// Only the two maximum pressures go through LocalizePressure; every other value is
				// shown exactly as the XML gives it.
				resultsAccMaximumPressureLabel.Text = Globals.LocalizePressure(resultsRoot["AccPressureMax"].InnerText);
				resultsPriMaximumPressureLabel.Text = Globals.LocalizePressure(resultsRoot["PriPressureMax"].InnerText);
				resultsAccPercentOfStrokeLabel.Text = resultsRoot["AccPercentOfStrokeForCompress"].InnerText;
				resultsPriPercentOfStrokeLabel.Text = resultsRoot["PriPercentOfStrokeForCompress"].InnerText;
				resultsAccCompressedVolumeLabel.Text = resultsRoot["AccVolumeForCompress"].InnerText;
				resultsPriCompressedVolumeLabel.Text = resultsRoot["PriVolumeForCompress"].InnerText;
				resultsAccCompressionAttemptsLabel.Text = resultsRoot["AccCompressAttempts"].InnerText;
				resultsPriCompressionAttemptsLabel.Text = resultsRoot["PriCompressAttempts"].InnerText;
				resultsTestAttemptsValueLabel.Text = resultsRoot["TestAttempts"].InnerText;
				// This is the last step, so printing is allowed only when every element above was
				// read.
				resultsPrintButton.Enabled = true;
			}
			catch(Exception e)
			{
				// Write the exception to the log file.
				TraceLog.WriteException(e);
			}
		}

		protected override void OnDiagResultsAvailable()
		{
		    try
		    {
		        // Plot updates are turned off before the Results tab is selected.
		        QSMLeakTestPlot.EnableUpdates= false;

		        tabControl.SelectedTab = resultsTab;
		    }
		    catch (Exception ex)
		    {
		        TraceLog.WriteException(ex);
		    }
		}

		/// <summary>
		/// Clears the results shown on the Results tab
		/// </summary>
		protected override void ClearResults()
		{
			// Mirrors DisplayResults label for label, so a label added there should also be
			// blanked here.
			try
			{
				resultsAccExplanationLabel.Text = "";
				resultsPriExplanationLabel.Text = "";
				resultsAccLeakRateLabel.Text = "";
				resultsPriLeakRateLabel.Text = "";
				resultsAccMaximumPressureLabel.Text = "";
				resultsPriMaximumPressureLabel.Text = "";
				resultsAccPercentOfStrokeLabel.Text = "";
				resultsPriPercentOfStrokeLabel.Text = "";
				resultsAccCompressedVolumeLabel.Text = "";
				resultsPriCompressedVolumeLabel.Text = "";
				resultsAccCompressionAttemptsLabel.Text = "";
				resultsPriCompressionAttemptsLabel.Text = "";
				resultsTestAttemptsValueLabel.Text = "";
				// Printing stays off until DisplayResults fills the labels again.
				resultsPrintButton.Enabled = false;
			}
			catch(Exception e)
			{
				// Write the exception to the log file.
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// If the diag server is active, abort the current operation
		/// </summary>
		protected override void InstrumentAbort()
		{
			// With no remote QSM connection, nothing is done.
			if(iRemoteQSM != null)
			{
				try
				{
					// Reset comes after abort; if AbortPump throws, ResetPump is skipped and only
					// the exception is logged.
					iRemoteQSM.AbortPump();
					iRemoteQSM.ResetPump();
				}
				catch(Exception e)
				{
					// Write the exception to the log file.
					TraceLog.WriteException(e);
				}
			}
		}

		protected override void OnCloseClicked()
		{
			if (iRemoteQSM != null)
			{
				// paramEndPoint is static, so its value is shared by every instance of this
				// dialog. The SM is told to leave diagnostic mode only for end points other than
				// the column one.
				if(paramEndPoint != QSM_LEAK_TEST_END_POINTS.QSM_LEAK_TEST_END_POINT_COLUMN)
					iRemoteQSM.TellSMToExitDiagnosticMode();
			}
			// The base close runs whether or not the remote call above was made.
			base.OnCloseClicked();
		}

		/// <summary>
		/// Verify that the parameters are valid
		/// </summary>
		/// <returns>True if the parameter values are valid</returns>
		private bool AreParametersValid()
		{
			// Checks run in a fixed order and stop at the first error found. That box gets focus,
			// so the user sees only one message at a time.
			try
			{
                // Verify the Accumulator pressure textbox
                if (paramPressureAccTextBox.HasError)
                {
                    DallenorMessageBox.Show(Resources.GetString("LeakTest_ErrorAccumulatorPressure"), Resources.GetString("LeakTest_Error"), MessageBoxButtons.OK, DallenorMessageBox.MessageType.ERROR);
                    paramPressureAccTextBox.Focus();
                    return false;
                }
                // Verify the Additional Test Attempts textbox
                if (paramRetriesTextBox.HasError)
                {
                    DallenorMessageBox.Show(Resources.GetString("LeakTest_ErrorNumberOfRetries"), Resources.GetString("LeakTest_Error"), MessageBoxButtons.OK, DallenorMessageBox.MessageType.ERROR);
                    paramRetriesTextBox.Focus();
                    return false;
                }


				return true;
			}
			catch(Exception e)
			{
				// Write the exception to the log file.
				TraceLog.WriteException(e);
				// An exception counts as invalid, so a failed check never lets the test start.
				return false;
			}
		}

		/// <summary>
		/// Convert the XML result string into a printable (and monospace-sized) string.
		/// </summary>
		public static string XmlToText(string xml)
		{
			try
			{
				// Builds the report line by line from localized format strings. A missing element
				// throws, and the method then returns an empty string, not a partial report.
				StringBuilder str = new StringBuilder();
				
				XmlDocument doc = new XmlDocument();
				// With no resolver, LoadXml does not fetch any external DTD or entity that the
				// string refers to.
				doc.XmlResolver = null;
				doc.LoadXml(xml);
				XmlNode root = doc.DocumentElement;

				// OUTPUT

                str.AppendFormat(Resources.GetString("LeakTest_ReportTitle"), Resources.GetString("LeakTest_ReportLeakTest"));
				str.Append("\r\n");
                str.Append(Resources.GetString("LeakTest_ReportParameters"));
                str.AppendFormat(Resources.GetString("LeakTest_ReportAccumulatorPressure"), convertToFloat(root["AccPresure"].InnerText).ToString(), Globals.PressureUnits);

				//get primary pressure from accumulator value
				string primaryPressure = getPrimaryPressureValue(root["AccPresure"].InnerText).ToString();
                // The primary pressure is not read from the XML; it is derived from the
                // accumulator pressure by getPrimaryPressureValue.
                str.AppendFormat(Resources.GetString("LeakTest_ReportPrimaryPressure"), primaryPressure, Globals.PressureUnits);

				// The value is parsed as a float and truncated, so "2.0" matches solvent value 2.
				// A value that matches none of the four solvents adds no solvent line.
				int iSelectedSolvent = (int)convertToFloat(root["ParamSolvent"].InnerText);
				if (iSelectedSolvent == (int)QSM_SOLVENTS.QSM_SOLVENT_A)
                    str.AppendFormat(Resources.GetString("LeakTest_ReportSolventA"), string.Empty);
				else if (iSelectedSolvent == (int)QSM_SOLVENTS.QSM_SOLVENT_B)
                    str.AppendFormat(Resources.GetString("LeakTest_ReportSolventB"), string.Empty);
				else if (iSelectedSolvent == (int)QSM_SOLVENTS.QSM_SOLVENT_C)
                    str.AppendFormat(Resources.GetString("LeakTest_ReportSolventC"), string.Empty);
				else if (iSelectedSolvent == (int)QSM_SOLVENTS.QSM_SOLVENT_D)
                    str.AppendFormat(Resources.GetString("LeakTest_ReportSolventD"), string.Empty);
				
				// Any positive value counts as prime enabled; zero, a negative value, or text that
				// cannot be parsed (which becomes 0) counts as disabled.
				if (convertToFloat(root["ParamPrime"].InnerText) > 0)
                    str.Append(Resources.GetString("LeakTest_ReportPrimeEnabled"));
				else
                    str.Append(Resources.GetString("LeakTest_ReportPrimeDisabled"));
				
				// Only the three end points listed here add a line; any other value leaves the end
				// point out of the report.
				int endPt = (int)convertToFloat(root["ParamEndPoint"].InnerText);
				if (endPt == (int)QSM_LEAK_TEST_END_POINTS.QLT_EP_VENT_VALVE)
                    str.Append(Resources.GetString("LeakTest_ReportEndPointVentValve"));
				else if (endPt == (int)QSM_LEAK_TEST_END_POINTS.QLT_EP_COL_EXCLUDING_NEEDLE)
                    str.Append(Resources.GetString("LeakTest_ReportEndPointColumn"));
				else if (endPt == (int)QSM_LEAK_TEST_END_POINTS.QLT_EP_COL_INCLUDING_NEEDLE)
                    str.Append(Resources.GetString("LeakTest_ReportEndPointColumnIncludeNeedle"));

                // The attempts value is parsed and printed again with ToString, so "3" stays "3"
                // and bad text prints as "0".
                str.AppendFormat(Resources.GetString("LeakTest_ReportAdditionalTestAttempts"), convertToFloat(root["AdditionalTestAtempt"].InnerText).ToString());
				str.Append("\r\n");
                str.Append(Resources.GetString("LeakTest_ReportAccumulator"));
				//Accumulator result
                if (root["AccCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_12"))
                    str.AppendFormat(Resources.GetString("LeakTest_ReportResult"), root["AccCompressResult"].InnerText);
                else
                    str.AppendFormat(Resources.GetString("LeakTest_ReportResult"), root["AccMonitorResult"].InnerText);
				
                // Result values other than the maximum pressure are inserted as raw element text,
                // not parsed.
                str.AppendFormat(Resources.GetString("LeakTest_ReportLeakRate"), root["AccLeakRateDuringAccMonitoring"].InnerText);
                str.AppendFormat(Resources.GetString("LeakTest_ReportMaximumPressure"), Globals.LocalizePressure(root["AccPressureMax"].InnerText, 0), Globals.PressureUnits);
                str.AppendFormat(Resources.GetString("LeakTest_ReportPercentOfStroke"), root["AccPercentOfStrokeForCompress"].InnerText);
                str.AppendFormat(Resources.GetString("LeakTest_ReportCompressedVolume"), root["AccVolumeForCompress"].InnerText);
                str.AppendFormat(Resources.GetString("LeakTest_ReportCompressionAttempts"), root["AccCompressAttempts"].InnerText);
				str.Append("\r\n");
                str.Append(Resources.GetString("LeakTest_ReportPrimary"));
				//Primary result
                if (root["PriCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_28"))
                    str.AppendFormat(Resources.GetString("LeakTest_ReportResult"), root["PriCompressResult"].InnerText);
                else
                    str.AppendFormat(Resources.GetString("LeakTest_ReportResult"), root["PriMonitorResult"].InnerText);
				
                str.AppendFormat(Resources.GetString("LeakTest_ReportLeakRate"), root["PriLeakRate"].InnerText);
                str.AppendFormat(Resources.GetString("LeakTest_ReportMaximumPressure"), Globals.LocalizePressure(root["PriPressureMax"].InnerText, 0), Globals.PressureUnits);
                str.AppendFormat(Resources.GetString("LeakTest_ReportPercentOfStroke"), root["PriPercentOfStrokeForCompress"].InnerText);
                str.AppendFormat(Resources.GetString("LeakTest_ReportCompressedVolume"), root["PriVolumeForCompress"].InnerText);
                str.AppendFormat(Resources.GetString("LeakTest_ReportCompressionAttempts"), root["PriCompressAttempts"].InnerText);
				// The blank line sets the primary block apart from the total test attempts.
				str.Append("\r\n");

                str.AppendFormat(Resources.GetString("LeakTest_ReportTestAttempts"), root["TestAttempts"].InnerText);
				str.Append("\r\n");
				// FINISHED

				return str.ToString();
			}
			catch(Exception e)
			{
				// Write the exception to the log file.
				TraceLog.WriteException(e);
				return "";
			}
		}

		/// <summary>
		/// Gets the primary pressure value from the accumulator pressure value
		/// by taking the accumulator pressure, then subtracting 2000 psi (or the converted equivalent)
		/// from it.
		/// </summary>
		/// <param name="accPressure">The accumulator pressure value retrieved from the XML</param>
		/// <returns>The primary pressure value as a float</returns>
		private static float getPrimaryPressureValue(string accPressure)
		{
			// Unparseable text becomes 0, so the result is just the negated differential.
			float fValue = convertToFloat(accPressure);
			// The differential is scaled into the display units before subtracting. For example,
			// with a differential of 2000 and a factor of 1, "5000" gives 5000 - 2000 = 3000.
			fValue = (float)(fValue - (TARGET_PRESSURE_DIFFERENTIAL * Globals.PressureConversionFactor));
			return fValue;
		}

		/// <summary>
		/// Converts the string value to a float value, using "." as the
		/// decimal separator.  Catches FormatException and OverflowException
		/// and writes them to the trace log.
		/// </summary>
		/// <param name="value">String represented decimal number</param>
		/// <returns>The converted number as a Float</returns>
		private static float convertToFloat(string value)
		{
			// A new NumberFormatInfo does not depend on the current culture. Setting "." makes
			// "1234.5" parse to 1234.5 on any machine.
			NumberFormatInfo nfi = new NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";
			// This default of 0 is what the method returns when either exception below is caught.
			double dblValue = 0.0;
			try
			{
				dblValue = Convert.ToDouble(value, nfi);
			}
			catch (FormatException fe)
			{
				TraceLog.WriteException(fe);
			}
			catch (OverflowException oe)
			{
				TraceLog.WriteException(oe);
			}
			// Narrowing the double to a float can lose precision for values with many significant
			// digits.
			return (float)dblValue;
		}
	}
}
