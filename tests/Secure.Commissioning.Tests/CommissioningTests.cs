/*
 * Runs commissioning end to end on temporary files. The inputs go into the static
 * CommissioningParameter, building a CommissioningManagerController writes an .HDE file next to
 * the given object path, and the tests read that file back as address-to-value pairs. Other tests
 * cover the refusal of an out-of-range reference power, edits to the parameter XML, the file CRC
 * line and the number conversions behind the written values. Because the inputs are static, every
 * test sets all of them before it starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Secure.Commissioning;
using Secure.Commissioning.Controller;
using Secure.Commissioning.Model;
using Secure.Configuration.Commissioning;
using Spark.Security;
using Xunit;

namespace Secure.Commissioning.Tests
{
    public class CommissioningTests
    {
        /// <summary>
        /// Sets every input the calculation reads. The secondary of 5 A and the maximum of 10 A are
        /// fixed, so the CT ratio is always currentPrimary / 5.
        /// </summary>
        private static void SetInputs(string family, string wireType, double voltagePrimary, float voltageSecondary, double currentPrimary)
        {
            CommissioningParameter.FamilyType = family;
            CommissioningParameter.MeterWireType = wireType;
            CommissioningParameter.VoltagePrimary = voltagePrimary;
            CommissioningParameter.VoltageSecondary = voltageSecondary;
            CommissioningParameter.CurrentPrimary = currentPrimary;
            CommissioningParameter.CurrentSecondary = 5;
            CommissioningParameter.CurrentMax = 10;
        }

        private static string TempObjectFile()
        {
            // A fresh name on each call keeps tests from reading each other's output; the file
            // itself is not created here.
            return Path.Combine(Path.GetTempPath(), "commissioning-" + Guid.NewGuid().ToString("N") + ".obj");
        }

        private static Dictionary<string, string> Commission(string objectFile)
        {
            // The constructor alone runs the job; nothing else is called before the .HDE file is
            // read.
            new CommissioningManagerController(objectFile);
            string hde = Path.ChangeExtension(objectFile, ".HDE");
            string[] lines = File.ReadAllLines(hde);
            // The .HDE file is deleted as soon as it is read. If it was never written,
            // ReadAllLines throws first.
            File.Delete(hde);
            // Each line is "address value". A repeated address makes ToDictionary throw, so this
            // also checks that every address appears once.
            return lines.Select(l => l.Split(' ')).ToDictionary(p => p[0], p => p[1]);
        }

        [Fact]
        public void CommissioningHT3WritesScaledObjectFileWithCrc()
        {
            SetInputs("Elite 440", "HT3", 11000, 110, 100);

            Dictionary<string, string> file = Commission(TempObjectFile());

            // √3 × 11000 V × 10 A × 100/5 = 3.81 MW: FAC 2, DI 1.
            Assert.Equal(Math.Round(Math.Sqrt(3) * 11000 * 10 * 20, 2), CommissioningParameter.RefrencePower);
            // 3.81 MW falls in the FAC 2 range, so FAC is 2.
            Assert.Equal(2, CommissioningParameter.FAC);
            Assert.Equal(MeterType.mtHT3, CommissioningParameter.Mtype);
            Assert.Equal("21", file["0121"]);            // CS_DI: FAC 2, DI 1
            Assert.Equal("002A", file["0108"]);          // CS_PV: 11000 = 0x002AF8
            Assert.Equal("F8", file["010A"]);            // PV_LOW
            Assert.Equal("6E00", file["0122"]);          // CS_SV: 110 V in 8.8 fixed point
            Assert.Equal("00000000", file["010E"]);      // TYPE for HT3
            // The CRC covers every other value in file order, joined into one hex string,
            // converted to bytes and started from 0.
            string data = string.Concat(file.Where(e => e.Key != "0127").Select(e => e.Value));
            Assert.Equal(V41Crc.Calculate(Conversion.HexStringToByteArray(data), 0).ToString("X4"), file["0127"]);
        }

        [Fact]
        public void CommissioningLTCTUsesPhaseVoltageAndSendsNoPrimaryVoltage()
        {
            SetInputs("Maxchek 400", "LTCT", 11000, 240, 100);

            Dictionary<string, string> file = Commission(TempObjectFile());

            // 3 × 240 V × 10 A × 100/5 = 144 kW, the bottom of the FAC 1 range.
            Assert.Equal(144000, CommissioningParameter.RefrencePower);
            Assert.Equal(1, CommissioningParameter.FAC);
            Assert.Equal("0000", file["0108"]);          // CS_PV
            Assert.Equal("00", file["010A"]);            // PV_LOW
            Assert.Equal("FFFFFFFF", file["010E"]);      // TYPE -1
        }

        [Fact]
        public void ReferencePowerOutOfRangeLeavesParametersAndWritesNoFile()
        {
            // √3 × 1e7 V × 10 A × 100000/5 comes to about 3.46e12 W, far above any FAC range.
            SetInputs("Elite 440", "HT3", 1.0e7, 110, 100000);
            List<Parameter> list = new List<Parameter> { new Parameter { Name = "VCOMC", Size = 4, DataForMeter = "00000000" } };
            string objectFile = TempObjectFile();

            // CommissionParams takes the list by ref. After a refusal, each DataForMeter must keep
            // the value it had.
            Assert.False(new CommissionParams(ref list).CreateObjectFile(objectFile));

            Assert.Equal("00000000", list[0].DataForMeter);
            Assert.False(File.Exists(Path.ChangeExtension(objectFile, ".HDE")));
        }

        [Fact]
        public void CommissioningJobThatWritesNoFileReportsFailure()
        {
            SetInputs("Elite 440", "HT3", 1.0e7, 110, 100000);
            // The manager type is not public, so it is found by name in the assembly and
            // ExecuteJob is invoked through reflection.
            Type manager = typeof(XMLOperations).Assembly.GetType("Secure.Commissioning.Controller.CommissioningManager");
            string objectFile = TempObjectFile();

            Assert.False((bool)manager.GetMethod("ExecuteJob").Invoke(Activator.CreateInstance(manager), new object[] { CommissioningOperationType.Commissioning, objectFile }));
            Assert.False(File.Exists(Path.ChangeExtension(objectFile, ".HDE")));
        }

        [Fact]
        public void ParameterFileEditsReachEveryRow()
        {
            string file = Path.Combine(Path.GetTempPath(), "parameters-" + Guid.NewGuid().ToString("N") + ".xml");
            XMLOperations operations = new XMLOperations(file);
            try
            {
                // All four rows share the same address and data, so only Name tells them apart.
                foreach (string name in new[] { "A", "B", "C", "D" })
                    operations.AddParameter(new Parameter { Name = name, Address = "0100", Size = 1, DataForMeter = "00", DataType = ParameterDataType.HEX });
                // The edit and the delete are matched by Name; every other field of their
                // arguments is left at its default.
                operations.EditParamScaling(new Parameter { Name = "B", Value = 7 });
                operations.DeleteParam(new Parameter { Name = "D" });

                Assert.Equal(new[] { "A", "B", "C" }, operations.GetParamterList().Select(p => p.Name));
                // The value is read from the XML on disk, not only from the returned list, so the
                // edit must have been saved.
                Assert.Equal("7", System.Xml.Linq.XDocument.Load(file).Root.Elements().Single(e => (string)e.Attribute("Name") == "B").Attribute("Value").Value);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void FileCrcReplacesTheOldCrcLineAndReportsSuccess()
        {
            string file = Path.Combine(Path.GetTempPath(), "crc-" + Guid.NewGuid().ToString("N") + ".txt");
            // The file starts with two data lines and no CRC line.
            File.WriteAllText(file, "0100 00\n0101 FF\n");
            Type worker = typeof(XMLOperations).Assembly.GetType("Secure.Commissioning.Controller.CreateObjectFileWorker");
            // CreateFIleCrc is an instance method of a non-public worker, so each call builds a
            // new worker through Activator.
            Func<object> crc = () => worker.GetMethod("CreateFIleCrc").Invoke(Activator.CreateInstance(worker), new object[] { file });
            try
            {
                Assert.Equal(resultCode.RC_SUCCESS, crc());
                string once = File.ReadAllText(file);
                // A second run must replace the CRC line it wrote rather than add another, so the
                // text stays the same and the file keeps two data lines plus one CRC line.
                Assert.Equal(resultCode.RC_SUCCESS, crc());
                Assert.Equal(once, File.ReadAllText(file));
                Assert.Equal(3, File.ReadAllLines(file).Length);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ConversionsRoundTrip()
        {
            byte[] bytes = Conversion.HexStringToByteArray(Conversion.ConvertSingleToHex(-12.375F));
            Assert.Equal(-12.375F, Conversion.ConvertHexToSingle(bytes, 0));
            // 1.0 is 0x3F800000 in IEEE single precision, and the hex string lists its bytes
            // lowest first.
            Assert.Equal("0000803F", Conversion.ConvertSingleToHex(1F));
            Assert.Equal(63.5F, Conversion.FixFormatToSingle(Conversion.singleToFixFormat(63.5F)));
            Formulation formulation = new Formulation();
            // calculatePrimaryValue and calculatePrimaryLowValue split the primary voltage in two,
            // and FixFormatToVolatgeSingle joins the parts again. 132000 needs three bytes
            // (0x0203A0), so both parts take part.
            Assert.Equal(132000F, Conversion.FixFormatToVolatgeSingle(formulation.calculatePrimaryValue(132000), formulation.calculatePrimaryLowValue(132000)));
        }
    }
}
