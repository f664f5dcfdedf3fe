/*
 * Drives TransducerMasterWrapper against a FakeTransducer on its port and checks the RTU frames
 * the master sends, the register values that reach either side, and how device faults, a missing
 * port and disposal show up. Each test opens the master through OpenOn. It makes its calls with
 * buffers pinned by fixed, because the wrapper takes raw pointers, and then reads
 * transducer.Requests, Holding and Input. Each entry of Requests is a whole received frame, ending
 * in two CRC bytes with the low byte first, which Frame checks and strips. The class is unsafe
 * only so that it can take the addresses of these buffers and of the token.
 */
using System;
using System.Text;
using Xunit;

namespace ModBusMasterDll.Tests
{
    public unsafe class TransducerMasterWrapperTests
    {
        /// <summary>
        /// Opens a master on the transducer's port at 9600 baud, one stop bit and even parity, and
        /// fails the test at once if Open returns false. The caller disposes both the master and
        /// the transducer.
        /// </summary>
        private static TransducerMasterWrapper OpenOn(FakeTransducer transducer)
        {
            var master = new TransducerMasterWrapper();
            Assert.True(master.Open(transducer.Port, BaudRateT.E9600, StopBitsT.Bit1, ParityT.Even, false, 20, 0));
            return master;
        }

        [Fact]
        public void ReadsHoldingAndInputRegistersWithRtuFrames()
        {
            using (var transducer = new FakeTransducer())
            using (var master = OpenOn(transducer))
            {
                transducer.Holding[0x6B] = 0xAE41;
                transducer.Holding[0x6C] = 0x5652;
                transducer.Holding[0x6D] = 0x4340;
                transducer.Input[0x08] = 0x000A;
                ushort[] holding = new ushort[3];
                ushort[] input = new ushort[1];
                fixed (ushort* values = holding)
                {
                    // Slave 0x11, holding registers (input flag false), three registers from 0x6B;
                    // the reply is copied into the pinned array, so holding is filled once the
                    // fixed block ends.
                    Assert.Equal(ModbusErrT.MBE_NOERROR, master.ReadRegisters(0x11, false, 0x6B, 3, values, 1000));
                }
                fixed (ushort* values = input)
                {
                    // The true flag selects input registers, which the frame at index 1 shows as
                    // function 0x04 where the holding read used 0x03.
                    Assert.Equal(ModbusErrT.MBE_NOERROR, master.ReadRegisters(0x11, true, 0x08, 1, values, 1000));
                }

                // Address, function, start register and count are big-endian, and the last two
                // bytes are the CRC of the first six.
                Assert.Equal(new byte[] { 0x11, 0x03, 0x00, 0x6B, 0x00, 0x03, 0x76, 0x87 }, transducer.Requests[0]);
                Assert.Equal(new byte[] { 0x11, 0x04, 0x00, 0x08, 0x00, 0x01, 0xB2, 0x98 }, transducer.Requests[1]);
                Assert.Equal(new ushort[] { 0xAE41, 0x5652, 0x4340 }, holding);
                Assert.Equal(new ushort[] { 0x000A }, input);
            }
        }

        [Fact]
        public void WritesRegistersIntoTheTransducer()
        {
            using (var transducer = new FakeTransducer())
            using (var master = OpenOn(transducer))
            {
                ushort[] written = { 5, 0x1234 };
                fixed (ushort* values = written)
                {
                    // Two registers from 0x0200 on slave 1. Frame checks the CRC of the request
                    // and removes it before the comparison below.
                    Assert.Equal(ModbusErrT.MBE_NOERROR, master.WriteRegisters(1, 0x0200, 2, values, 1000));
                }

                // Function 0x10 carries start 0x0200, count 2, a byte count of 4 (two registers of
                // two bytes) and then each value high byte first.
                Assert.Equal(new byte[] { 0x01, 0x10, 0x02, 0x00, 0x00, 0x02, 0x04, 0x00, 0x05, 0x12, 0x34 }, Frame(transducer.Requests[0]));
                Assert.Equal(5, transducer.Holding[0x0200]);
                Assert.Equal(0x1234, transducer.Holding[0x0201]);
            }
        }

        [Fact]
        public void PasswordAndTransactionGoThroughThePasswordAndTokenRegisters()
        {
            using (var transducer = new FakeTransducer())
            using (var master = OpenOn(transducer))
            {
                // The token the transducer hands out is preset here, so BeginTrans has a known
                // value to read back.
                transducer.Holding[0x0270] = 0x4711;
                // Password adds the terminating zero, so "secret" becomes 7 sbytes and the pointer
                // works as a C string.
                sbyte[] password = Password("secret");
                sbyte[] newPassword = Password("other");
                ushort token = 0;
                fixed (sbyte* pwd = password, newPwd = newPassword)
                {
                    Assert.Equal(ModbusErrT.MBE_NOERROR, master.BeginTrans(1, pwd, &token, 1000));
                    Assert.Equal(ModbusErrT.MBE_NOERROR, master.ChangePwd(1, pwd, newPwd, 1000));
                }
                transducer.Holding[0x0270] = 0;
                Assert.Equal(ModbusErrT.MBE_NOERROR, master.CommitTrans(1, token, 1000));

                Assert.Equal(0x4711, token);
                Assert.Equal(0x17, transducer.Requests[0][1]);
                // The password block starts with the length (6 for "secret") and then holds the
                // ASCII characters two to a register, high byte first; the register after "et"
                // holds the terminating zero.
                Assert.Equal(new ushort[] { 6, 0x7365, 0x6372, 0x6574, 0 }, Slice(transducer.Holding, 0x0250, 5));
                // "other" has 5 characters, so its last register pairs 'r' with the terminating
                // zero. The block starts at 0x025B, 11 registers after the first one.
                Assert.Equal(new ushort[] { 5, 0x6F74, 0x6865, 0x7200 }, Slice(transducer.Holding, 0x025B, 4));
                Assert.Equal(0x4711, transducer.Holding[0x0270]);
            }
        }

        [Fact]
        public void DeviceFaultsComeBackAsModbusErrors()
        {
            using (var transducer = new FakeTransducer())
            using (var master = OpenOn(transducer))
            {
                ushort[] buffer = new ushort[1];
                fixed (ushort* values = buffer)
                {
                    // With a nonzero ExceptionCode the transducer answers with a Modbus exception.
                    // The call returns MBE_EXCEPTION_RESPONCE and leaves the code in
                    // _exception_code().
                    transducer.ExceptionCode = 2;
                    Assert.Equal(ModbusErrT.MBE_EXCEPTION_RESPONCE, master.ReadRegisters(1, false, 0, 1, values, 1000));
                    Assert.Equal(2, master._exception_code());

                    transducer.ExceptionCode = 0;
                    // ExceptionCode is reset first so that only the bad CRC is left to report.
                    transducer.CorruptCrc = true;
                    Assert.Equal(ModbusErrT.MBE_CRC_ERROR, master.ReadRegisters(1, false, 0, 1, values, 1000));

                    transducer.Silent = true;
                    // A short 100 ms timeout keeps the silent case quick. CorruptCrc stays set but
                    // does not matter, because no reply comes.
                    Assert.Equal(ModbusErrT.MBE_RESPONCE_TIMEOUT, master.ReadRegisters(1, false, 0, 1, values, 100));
                }
            }
        }

        [Fact]
        public void MissingOrLostPortRaisesAnExceptionFromThisAssembly()
        {
            ushort[] buffer = new ushort[1];
            using (var master = new TransducerMasterWrapper())
            {
                // Open on a path with no port returns false instead of throwing. The following
                // call on the unopened master throws.
                Assert.False(master.Open("/nonexistent/tty", BaudRateT.E9600, StopBitsT.Bit1, ParityT.Even, false, 20, 0));
                Exception notOpen = Assert.ThrowsAny<Exception>(() => { fixed (ushort* values = buffer) master.ReadRegisters(1, false, 0, 1, values, 100); });
                // Source names the assembly that threw, so the error is raised by the wrapper
                // itself.
                Assert.Equal("ModBusMasterDll", notOpen.Source);
            }
            // The transducer is kept out of a using because it is disposed partway through, to
            // take the port away from an open master.
            var transducer = new FakeTransducer();
            using (var master = OpenOn(transducer))
            {
                fixed (ushort* values = buffer)
                {
                    Assert.Equal(ModbusErrT.MBE_NOERROR, master.ReadRegisters(1, false, 0, 1, values, 1000));
                }
                transducer.Dispose();
                // After a successful read proves the link, the next call on the lost port must
                // throw from the same assembly.
                Exception lost = Assert.ThrowsAny<Exception>(() => { fixed (ushort* values = buffer) master.ReadRegisters(1, false, 0, 1, values, 1000); });
                Assert.Equal("ModBusMasterDll", lost.Source);
            }
        }

        [Fact]
        public void DisposingTwiceIsHarmlessAndLaterCallsFail()
        {
            var master = new TransducerMasterWrapper();
            // A second Dispose must not throw, but any later call such as Close throws
            // ObjectDisposedException.
            master.Dispose();
            master.Dispose();
            Assert.Throws<ObjectDisposedException>(() => master.Close());
        }

        private static byte[] Frame(byte[] request)
        {
            // The CRC covers every byte but the last two, which store it low byte first.
            ushort crc = FakeTransducer.Crc16(request, request.Length - 2);
            Assert.Equal(crc, request[request.Length - 2] | request[request.Length - 1] << 8);
            byte[] frame = new byte[request.Length - 2];
            Array.Copy(request, frame, frame.Length);
            return frame;
        }

        private static sbyte[] Password(string text)
        {
            return Array.ConvertAll(Encoding.ASCII.GetBytes(text + "\0"), b => (sbyte)b);
        }

        private static ushort[] Slice(ushort[] map, int start, int count)
        {
            ushort[] slice = new ushort[count];
            // Copies count registers from start. A range past the end of map makes Array.Copy
            // throw.
            Array.Copy(map, start, slice, 0, count);
            return slice;
        }
    }
}
