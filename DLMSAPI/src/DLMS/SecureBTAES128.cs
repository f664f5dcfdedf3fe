/*
 * Encrypts and decrypts byte buffers with AES-128, 16 bytes at a time, treating every block
 * independently. encrypt and decrypt both expand the 16-byte key into a 44-word schedule and then
 * loop. In each pass, fillState copies the next block into the 4x4 state and advances byteCounter.
 * encryptNextBlock or decryptNextBlock then runs the rounds and writes the result to the same
 * offset in f_out. Every round step changes the shared state field, and xorRoundKey reads schedule
 * words starting at keyCounter, so keyCounter must be set before each round sequence. Because
 * state, schedule and counters are instance fields, one instance can process only one buffer at a
 * time.
 */
using System;
using System.Globalization;

namespace DLMS
{
    public class SecureBTAES128
    {
        /// <summary>
        /// Index of the next key schedule word xorRoundKey will read; each call advances it by 4.
        /// </summary>
        private int keyCounter = 0;
        /// <summary>
        /// Current block, where state[i, j] holds byte 4*i + j of the block, so the first index
        /// selects a 4-byte word (an AES column) and the second a byte within it.
        /// </summary>
        private byte[,] state = new byte[4, 4];
        /// <summary>
        /// Expanded key: 44 four-byte words, one round key per group of four (indices 0-3 through
        /// 40-43).
        /// </summary>
        private byte[,] keyshedule128 = new byte[44, 4];
        /// <summary>
        /// Starts as 4 bytes and is resized to 16 on every encrypt or decrypt; resizing an array
        /// that is already 16 long keeps its contents.
        /// </summary>
        private byte[] initialKey = new byte[4];
        /// <summary>
        /// Read position in the input buffer, shared by fillState and the output loops of both
        /// block methods; it is always a multiple of 16 between blocks.
        /// </summary>
        private int byteCounter = 0;
        /// <summary>
        /// Formats a 2-D byte array as nested tuples. For example, {{1,2},{3,4}} builds "((1, 2, "
        /// and trims it to "((1, 2", appends "), " and so on, then trims the trailing ", " and
        /// closes to give "((1, 2), (3, 4))".
        /// </summary>
        public string ConvertByteArrayToString(byte[,] AData)
        {
            String str = "(";
            for (int I = 0; I < AData.GetLength(0); I++)
            {
                str += "(";
                for (int J = 0; J < AData.GetLength(1); J++)
                    str += AData[I, J] + ", ";
                // Removes the trailing ", " left by the last element before the row is closed.
                str = str.Trim().Trim(',');
                str += "), ";
            }
            // Same trim for the separator after the last row; an array with no rows yields "()".
            str = str.Trim().Trim(',');
            str += ")";

            return str;
        }

        /// <summary>
        /// f_key is copied into the 16-byte initialKey, so a key longer than 16 bytes makes
        /// Array.Copy throw, and a shorter one leaves the remaining bytes as they were (zeros on an
        /// instance's first use, earlier key bytes otherwise).
        /// </summary>
        public void encrypt(byte[] f_key, ref byte[] f_buffer, ref byte[] f_out)
        {
            byteCounter = 0;
            Array.Resize(ref initialKey, 16);
            Array.Copy(f_key, 0, initialKey, 0, f_key.Length);
            keyExpansion128(initialKey);
            String ss = ConvertByteArrayToString(keyshedule128);
          
            // Runs only while a full 16 bytes remain. For a 40-byte buffer, blocks start at 0 and
            // 16; at byteCounter 32 the test 32 < 25 fails, so the last 8 bytes are neither read
            // nor written.
            while (byteCounter < (f_buffer.Length - 15))
            {
                fillState(ref f_buffer);
                ss = ConvertByteArrayToString(state);
                // byteCounter is a multiple of 16 here, and 100000 is divisible by 16 (6250
                // blocks), so a dot appears after every 100000 bytes.
                if (byteCounter % 100000 == 0)  // show progress dots
                {
                    Console.Out.Write('.');
                }
                // Output goes to the same offsets as the input block. The block is already copied
                // into state, so f_out may be the same array as f_buffer.
                encryptNextBlock(ref f_out);
            }
        }

        /// <summary>
        /// Same block loop as encrypt, but the key arrives as a hex string that convertKeyString
        /// parses into initialKey.
        /// </summary>
        public void decrypt(String f_key, ref byte[] f_buffer, ref byte[] f_out)
        {
            byteCounter = 0;
            Array.Resize(ref initialKey, 16);
            // Needs at least 32 hex digits; fewer makes Substring throw, and anything after the
            // first 32 is ignored.
            convertKeyString(f_key, ref initialKey);
            keyExpansion128(initialKey);
            while (byteCounter < (f_buffer.Length - 15))
            {
                fillState(ref f_buffer);
                if (byteCounter % 100000 == 0)  // show progress dots
                {
                    Console.Out.Write('.');
                }
                decryptNextBlock(ref f_out);
            }
        }


        /// <summary>
        /// Copies 16 bytes starting at byteCounter into state word by word and leaves byteCounter
        /// 16 further on; the callers' loop condition keeps every index inside the buffer.
        /// </summary>
        private void fillState(ref byte[] f_out)
        {
            state[0, 0] = f_out[byteCounter];
            byteCounter++;
            state[0, 1] = f_out[byteCounter];
            byteCounter++;
            state[0, 2] = f_out[byteCounter];
            byteCounter++;
            state[0, 3] = f_out[byteCounter];
            byteCounter++;
            state[1, 0] = f_out[byteCounter];
            byteCounter++;
            state[1, 1] = f_out[byteCounter];
            byteCounter++;
            state[1, 2] = f_out[byteCounter];
            byteCounter++;
            state[1, 3] = f_out[byteCounter];
            byteCounter++;
            state[2, 0] = f_out[byteCounter];
            byteCounter++;
            state[2, 1] = f_out[byteCounter];
            byteCounter++;
            state[2, 2] = f_out[byteCounter];
            byteCounter++;
            state[2, 3] = f_out[byteCounter];
            byteCounter++;
            state[3, 0] = f_out[byteCounter];
            byteCounter++;
            state[3, 1] = f_out[byteCounter];
            byteCounter++;
            state[3, 2] = f_out[byteCounter];
            byteCounter++;
            state[3, 3] = f_out[byteCounter];
            byteCounter++;
        }

        /// <summary>
        /// Runs the AES-128 encryption rounds on state: an initial key XOR, nine rounds of
        /// subBytes, shiftRows, mixcolumns and key XOR, and a final round without mixcolumns.
        /// Together these use all eleven round keys, leaving keyCounter at 44.
        /// </summary>
        private void encryptNextBlock(ref byte[] f_out)
        {
            // Each block starts again from round key 0; without this reset the next block would
            // read past the 44 schedule words.
            keyCounter = 0;

            xorRoundKey();
            subBytes();
            shiftRows();
            mixcolumns();
            xorRoundKey();

            subBytes();
            shiftRows();
            mixcolumns();
            xorRoundKey();
            subBytes();
            shiftRows();
            mixcolumns();
            xorRoundKey();

            subBytes();
            shiftRows();
            mixcolumns();
            xorRoundKey();
            subBytes();
            shiftRows();
            mixcolumns();
            xorRoundKey();

            subBytes();
            shiftRows();
            mixcolumns();
            xorRoundKey();
            subBytes();
            shiftRows();
            mixcolumns();
            xorRoundKey();

            subBytes();
            shiftRows();
            mixcolumns();
            xorRoundKey();
            subBytes();
            shiftRows();
            mixcolumns();
            xorRoundKey();


            // The last round omits mixcolumns, which decryptNextBlock relies on because it starts
            // without invMixColumns.
            subBytes();
            shiftRows();
            xorRoundKey();
            int row, col;
            int cntr = 0;
            for (row = 0; row <= 3; row++)
            {
                for (col = 0; col <= 3; col++)
                {
                    // fillState has already moved byteCounter past this block, so byteCounter - 16
                    // is where the block began.
                    f_out[byteCounter - 16 + cntr] = state[row, col];
                    cntr++;
                }
            }
        }

        /// <summary>
        /// Applies the round keys in reverse order. Each xorRoundKey reads four words and advances
        /// keyCounter by 4, so subtracting 8 steps back to the previous round key: 40, then 36, 32
        /// ... 4, then 0. In each round the key XOR comes before invMixColumns, undoing encryption
        /// in reverse.
        /// </summary>
        private void decryptNextBlock(ref byte[] f_out)
        {
            keyCounter = 40;
            xorRoundKey();

            // invsubBytes and invshiftRows can run in either order, because one changes byte
            // values and the other only moves bytes.
            invsubBytes();
            invshiftRows();
            keyCounter -= 8;
            xorRoundKey();
            invMixColumns();

            invsubBytes();
            invshiftRows();
            keyCounter -= 8;
            xorRoundKey();
            invMixColumns();

            invsubBytes();
            invshiftRows();
            keyCounter -= 8;
            xorRoundKey();
            invMixColumns();

            invsubBytes();
            invshiftRows();
            keyCounter -= 8;
            xorRoundKey();
            invMixColumns();

            invsubBytes();
            invshiftRows();
            keyCounter -= 8;
            xorRoundKey();
            invMixColumns();

            invsubBytes();
            invshiftRows();
            keyCounter -= 8;
            xorRoundKey();
            invMixColumns();

            invsubBytes();
            invshiftRows();
            keyCounter -= 8;
            xorRoundKey();
            invMixColumns();

            invsubBytes();
            invshiftRows();
            keyCounter -= 8;
            xorRoundKey();
            invMixColumns();

            invsubBytes();
            invshiftRows();
            keyCounter -= 8;
            xorRoundKey();
            invMixColumns();

            invsubBytes();
            invshiftRows();
            // Sets the index directly to the first round key; after the ninth round keyCounter is
            // 8, so subtracting 8 would also give 0.
            keyCounter = 0;
            xorRoundKey();

            int row, col;
            int cntr = 0;
            for (row = 0; row <= 3; row++)
            {
                for (col = 0; col <= 3; col++)
                {
                    f_out[byteCounter - 16 + cntr] = state[row, col];
                    cntr++;
                }
            }
        }

        /// <summary>
        /// Consumes the string two characters at a time as hex bytes. For example "0A1B..." gives
        /// f_out[0] = 0x0A and f_out[1] = 0x1B. A non-hex pair makes byte.Parse throw.
        /// </summary>
        private void convertKeyString(String keyString, ref byte[] f_out)
        {
            for (int i = 0; i <= 15; i++)
            {
                f_out[i] = byte.Parse(keyString.Substring(0, 2), NumberStyles.AllowHexSpecifier);
                keyString = keyString.Substring(2);
            }
        }

        /// <summary>
        /// Fills fo_word with the AES round constant for round i (1 to 10) in its first byte and
        /// zeros in the rest.
        /// </summary>
        private void getRCon(int i, ref byte[] fo_word)
        {
            for (int col = 1; col <= 3; col++)
            {
                fo_word[col] = 0;
            }

            if (i < 9)
            {
                // Covers rounds 1 to 8 as successive powers of two: i = 3 gives 1 << 2 = 0x04 and
                // i = 8 gives 0x80.
                fo_word[0] = (byte)(1 << (i - 1));
            }
            else if (i == 9)
            {
                // From round 9 a plain shift would overflow a byte, so rounds 9 and 10 use the
                // field-reduced constants 0x1b and 0x36.
                fo_word[0] = 0x1b;
            }
            else
                fo_word[0] = 0x36;
        }

        /// <summary>
        /// Returns a new array of sBox lookups for each byte of f_in, leaving f_in unchanged.
        /// </summary>
        private byte[] subWord(byte[] f_in)
        {
            byte[] sw = new byte[f_in.Length];
            for (int i = 0; i <= f_in.Length - 1; i++)
            {
                sw[i] = SecureBTAESBoxClass.sBox[f_in[i]];
            }
            return sw;
        }

        /// <summary>
        /// Builds the 44-word schedule. Words 0-3 are the key itself; each later word i is word i-4
        /// XOR a temp taken from word i-1. On every fourth word, temp is first rotated, substituted
        /// and XORed with the round constant.
        /// </summary>
        private void keyExpansion128(byte[] initialKey)
        {
            int i, col;

            byte[] temp = new byte[4];
            byte[] rcon = new byte[4];
            byte[] tword = new byte[4];
            byte[] oword = new byte[4];

            for (i = 0; i <= 3; i++)
            {
                for (col = 0; col <= 3; col++)
                {
                    keyshedule128[i, col] = initialKey[4 * i + col];
                }
            }

            for (i = 4; i <= 43; i++)
            {
                for (col = 0; col <= 3; col++)
                {
                    temp[col] = keyshedule128[i - 1, col];
                }
                // For example, i = 4 uses round constant 1 (0x01) and i = 40 uses round constant
                // 10 (0x36); the other words use word i-1 unchanged.
                if (i % 4 == 0)
                {
                    temp = SecureBTAESUTILClass.rotWord(temp);
                    temp = subWord(temp);
                    // i / 4 is already integer division, and i runs from 4 to 40 in steps of 4
                    // here, so getRCon receives 1 to 10.
                    getRCon(Convert.ToInt32(i / 4), ref rcon);
                    temp = SecureBTAESUTILClass.xorWord(temp, rcon);
                }
                for (col = 0; col <= 3; col++)
                {

                    tword[col] = keyshedule128[i - 4, col];
                }
                oword = SecureBTAESUTILClass.xorWord(tword, temp);
                for (col = 0; col <= 3; col++)
                {
                    keyshedule128[i, col] = oword[col];
                }
            }
        }

        /// <summary>
        /// XORs the four schedule words starting at keyCounter into state words 0-3. Because state
        /// is stored word-major, each schedule word lines up with one state word.
        /// </summary>
        private void xorRoundKey()
        {
            byte[] w = new byte[4];
            byte[] key = new byte[4];

            w[0] = keyshedule128[keyCounter, 0];
            w[1] = keyshedule128[keyCounter, 1];
            w[2] = keyshedule128[keyCounter, 2];
            w[3] = keyshedule128[keyCounter, 3];
            keyCounter++;
            state[0, 0] = (byte)(state[0, 0] ^ w[0]);
            state[0, 1] = (byte)(state[0, 1] ^ w[1]);
            state[0, 2] = (byte)(state[0, 2] ^ w[2]);
            state[0, 3] = (byte)(state[0, 3] ^ w[3]);

            w[0] = keyshedule128[keyCounter, 0];
            w[1] = keyshedule128[keyCounter, 1];
            w[2] = keyshedule128[keyCounter, 2];
            w[3] = keyshedule128[keyCounter, 3];
            keyCounter++;
            state[1, 0] = (byte)(state[1, 0] ^ w[0]);
            state[1, 1] = (byte)(state[1, 1] ^ w[1]);
            state[1, 2] = (byte)(state[1, 2] ^ w[2]);
            state[1, 3] = (byte)(state[1, 3] ^ w[3]);

            w[0] = keyshedule128[keyCounter, 0];
            w[1] = keyshedule128[keyCounter, 1];
            w[2] = keyshedule128[keyCounter, 2];
            w[3] = keyshedule128[keyCounter, 3];
            keyCounter++;
            state[2, 0] = (byte)(state[2, 0] ^ w[0]);
            state[2, 1] = (byte)(state[2, 1] ^ w[1]);
            state[2, 2] = (byte)(state[2, 2] ^ w[2]);
            state[2, 3] = (byte)(state[2, 3] ^ w[3]);

            w[0] = keyshedule128[keyCounter, 0];
            w[1] = keyshedule128[keyCounter, 1];
            w[2] = keyshedule128[keyCounter, 2];
            w[3] = keyshedule128[keyCounter, 3];
            keyCounter++;
            state[3, 0] = (byte)(state[3, 0] ^ w[0]);
            state[3, 1] = (byte)(state[3, 1] ^ w[1]);
            state[3, 2] = (byte)(state[3, 2] ^ w[2]);
            state[3, 3] = (byte)(state[3, 3] ^ w[3]);
        }

        /// <summary>
        /// Rotates byte 1 of every word left by one word, swaps byte 2 between words 0/2 and 1/3,
        /// and rotates byte 3 right by one word. This moves bytes between words without changing
        /// their values.
        /// </summary>
        private void shiftRows()
        {
            byte t;
            t = state[0, 1];
            state[0, 1] = state[1, 1];
            state[1, 1] = state[2, 1];
            state[2, 1] = state[3, 1];
            state[3, 1] = t;

            t = state[0, 2];
            byte t2 = state[1, 2];
            state[0, 2] = state[2, 2];
            state[1, 2] = state[3, 2];
            state[2, 2] = t;
            state[3, 2] = t2;

            t = state[0, 3];
            state[0, 3] = state[3, 3];
            state[3, 3] = state[2, 3];
            state[2, 3] = state[1, 3];
            state[1, 3] = t;
        }

        /// <summary>
        /// Exact inverse of shiftRows: byte 1 rotates right by one word, byte 2 swaps the same
        /// pairs, and byte 3 rotates left by one word.
        /// </summary>
        private void invshiftRows()
        {
            byte t;
            t = state[0, 1];
            byte t2 = state[2, 1];
            state[0, 1] = state[3, 1];
            state[2, 1] = state[1, 1];
            state[1, 1] = t;
            state[3, 1] = t2;

            t = state[3, 2];
            t2 = state[0, 2];
            state[0, 2] = state[2, 2];
            state[3, 2] = state[1, 2];
            state[1, 2] = t;
            state[2, 2] = t2;

            t = state[0, 3];
            state[0, 3] = state[1, 3];
            state[1, 3] = state[2, 3];
            state[2, 3] = state[3, 3];
            state[3, 3] = t;
        }

        /// <summary>
        /// Replaces each state byte with its sBox entry; undone by invsubBytes only if sBoxInv is
        /// the inverse table.
        /// </summary>
        private void subBytes()
        {
            state[0, 0] = SecureBTAESBoxClass.sBox[state[0, 0]];
            state[0, 1] = SecureBTAESBoxClass.sBox[state[0, 1]];
            state[0, 2] = SecureBTAESBoxClass.sBox[state[0, 2]];
            state[0, 3] = SecureBTAESBoxClass.sBox[state[0, 3]];
            state[1, 0] = SecureBTAESBoxClass.sBox[state[1, 0]];
            state[1, 1] = SecureBTAESBoxClass.sBox[state[1, 1]];
            state[1, 2] = SecureBTAESBoxClass.sBox[state[1, 2]];
            state[1, 3] = SecureBTAESBoxClass.sBox[state[1, 3]];
            state[2, 0] = SecureBTAESBoxClass.sBox[state[2, 0]];
            state[2, 1] = SecureBTAESBoxClass.sBox[state[2, 1]];
            state[2, 2] = SecureBTAESBoxClass.sBox[state[2, 2]];
            state[2, 3] = SecureBTAESBoxClass.sBox[state[2, 3]];
            state[3, 0] = SecureBTAESBoxClass.sBox[state[3, 0]];
            state[3, 1] = SecureBTAESBoxClass.sBox[state[3, 1]];
            state[3, 2] = SecureBTAESBoxClass.sBox[state[3, 2]];
            state[3, 3] = SecureBTAESBoxClass.sBox[state[3, 3]];
        }

        private void invsubBytes()
        {
            state[0, 0] = SecureBTAESBoxClass.sBoxInv[state[0, 0]];
            state[0, 1] = SecureBTAESBoxClass.sBoxInv[state[0, 1]];
            state[0, 2] = SecureBTAESBoxClass.sBoxInv[state[0, 2]];
            state[0, 3] = SecureBTAESBoxClass.sBoxInv[state[0, 3]];
            state[1, 0] = SecureBTAESBoxClass.sBoxInv[state[1, 0]];
            state[1, 1] = SecureBTAESBoxClass.sBoxInv[state[1, 1]];
            state[1, 2] = SecureBTAESBoxClass.sBoxInv[state[1, 2]];
            state[1, 3] = SecureBTAESBoxClass.sBoxInv[state[1, 3]];
            state[2, 0] = SecureBTAESBoxClass.sBoxInv[state[2, 0]];
            state[2, 1] = SecureBTAESBoxClass.sBoxInv[state[2, 1]];
            state[2, 2] = SecureBTAESBoxClass.sBoxInv[state[2, 2]];
            state[2, 3] = SecureBTAESBoxClass.sBoxInv[state[2, 3]];
            state[3, 0] = SecureBTAESBoxClass.sBoxInv[state[3, 0]];
            state[3, 1] = SecureBTAESBoxClass.sBoxInv[state[3, 1]];
            state[3, 2] = SecureBTAESBoxClass.sBoxInv[state[3, 2]];
            state[3, 3] = SecureBTAESBoxClass.sBoxInv[state[3, 3]];
        }

        /// <summary>
        /// Multiplies using log and antilog tables: the product is FFpow at the sum of the two
        /// logs. That sum is not reduced, so FFpow must be long enough to hold the largest possible
        /// sum. Zero has no logarithm, so any zero operand returns 0.
        /// </summary>
        private Byte FFMul(byte a, byte b)
        {
            Byte res;
            if ((a != 0) && (b != 0))
            {
                res = SecureBTAESBoxClass.FFpow[SecureBTAESBoxClass.FFlog[a] + SecureBTAESBoxClass.FFlog[b]];
            }
            else
            {
                res = 0;
            }
            return res;
        }

        /// <summary>
        /// Multiplies each state word by the circulant matrix with rows (2, 3, 1, 1), so each
        /// output byte of a word mixes all four of its input bytes.
        /// </summary>
        private void mixcolumns()
        {
            // A snapshot is needed because every new byte reads four original bytes of its word;
            // computing in place would use values already overwritten.
            byte[,] NewColumn = new byte[4, 4];

            NewColumn[0, 0] = state[0, 0];
            NewColumn[0, 1] = state[0, 1];
            NewColumn[0, 2] = state[0, 2];
            NewColumn[0, 3] = state[0, 3];
            NewColumn[1, 0] = state[1, 0];
            NewColumn[1, 1] = state[1, 1];
            NewColumn[1, 2] = state[1, 2];
            NewColumn[1, 3] = state[1, 3];
            NewColumn[2, 0] = state[2, 0];
            NewColumn[2, 1] = state[2, 1];
            NewColumn[2, 2] = state[2, 2];
            NewColumn[2, 3] = state[2, 3];
            NewColumn[3, 0] = state[3, 0];
            NewColumn[3, 1] = state[3, 1];
            NewColumn[3, 2] = state[3, 2];
            NewColumn[3, 3] = state[3, 3];

            state[0, 0] = (byte)(FFMul(0x02, NewColumn[0, 0]) ^ FFMul(0x03, NewColumn[0, 1]) ^ NewColumn[0, 2] ^ NewColumn[0, 3]);
            state[0, 1] = (byte)(FFMul(0x02, NewColumn[0, 1]) ^ FFMul(0x03, NewColumn[0, 2]) ^ NewColumn[0, 3] ^ NewColumn[0, 0]);
            state[0, 2] = (byte)(FFMul(0x02, NewColumn[0, 2]) ^ FFMul(0x03, NewColumn[0, 3]) ^ NewColumn[0, 0] ^ NewColumn[0, 1]);
            state[0, 3] = (byte)(FFMul(0x02, NewColumn[0, 3]) ^ FFMul(0x03, NewColumn[0, 0]) ^ NewColumn[0, 1] ^ NewColumn[0, 2]);
            state[1, 0] = (byte)(FFMul(0x02, NewColumn[1, 0]) ^ FFMul(0x03, NewColumn[1, 1]) ^ NewColumn[1, 2] ^ NewColumn[1, 3]);
            state[1, 1] = (byte)(FFMul(0x02, NewColumn[1, 1]) ^ FFMul(0x03, NewColumn[1, 2]) ^ NewColumn[1, 3] ^ NewColumn[1, 0]);
            state[1, 2] = (byte)(FFMul(0x02, NewColumn[1, 2]) ^ FFMul(0x03, NewColumn[1, 3]) ^ NewColumn[1, 0] ^ NewColumn[1, 1]);
            state[1, 3] = (byte)(FFMul(0x02, NewColumn[1, 3]) ^ FFMul(0x03, NewColumn[1, 0]) ^ NewColumn[1, 1] ^ NewColumn[1, 2]);
            state[2, 0] = (byte)(FFMul(0x02, NewColumn[2, 0]) ^ FFMul(0x03, NewColumn[2, 1]) ^ NewColumn[2, 2] ^ NewColumn[2, 3]);
            state[2, 1] = (byte)(FFMul(0x02, NewColumn[2, 1]) ^ FFMul(0x03, NewColumn[2, 2]) ^ NewColumn[2, 3] ^ NewColumn[2, 0]);
            state[2, 2] = (byte)(FFMul(0x02, NewColumn[2, 2]) ^ FFMul(0x03, NewColumn[2, 3]) ^ NewColumn[2, 0] ^ NewColumn[2, 1]);
            state[2, 3] = (byte)(FFMul(0x02, NewColumn[2, 3]) ^ FFMul(0x03, NewColumn[2, 0]) ^ NewColumn[2, 1] ^ NewColumn[2, 2]);
            state[3, 0] = (byte)(FFMul(0x02, NewColumn[3, 0]) ^ FFMul(0x03, NewColumn[3, 1]) ^ NewColumn[3, 2] ^ NewColumn[3, 3]);
            state[3, 1] = (byte)(FFMul(0x02, NewColumn[3, 1]) ^ FFMul(0x03, NewColumn[3, 2]) ^ NewColumn[3, 3] ^ NewColumn[3, 0]);
            state[3, 2] = (byte)(FFMul(0x02, NewColumn[3, 2]) ^ FFMul(0x03, NewColumn[3, 3]) ^ NewColumn[3, 0] ^ NewColumn[3, 1]);
            state[3, 3] = (byte)(FFMul(0x02, NewColumn[3, 3]) ^ FFMul(0x03, NewColumn[3, 0]) ^ NewColumn[3, 1] ^ NewColumn[3, 2]);
        }

        /// <summary>
        /// Same per-word structure as mixcolumns, with the coefficients 0x0e, 0x0b, 0x0d and 0x09
        /// undoing it. Every term goes through FFMul because none of these coefficients is 1.
        /// </summary>
        private void invMixColumns()
        {
            // Snapshot of the state for the same reason as in mixcolumns: each output byte reads
            // four original bytes of its word.
            byte[,] NewColumn = new byte[4, 4];

            NewColumn[0, 0] = state[0, 0];
            NewColumn[0, 1] = state[0, 1];
            NewColumn[0, 2] = state[0, 2];
            NewColumn[0, 3] = state[0, 3];
            NewColumn[1, 0] = state[1, 0];
            NewColumn[1, 1] = state[1, 1];
            NewColumn[1, 2] = state[1, 2];
            NewColumn[1, 3] = state[1, 3];
            NewColumn[2, 0] = state[2, 0];
            NewColumn[2, 1] = state[2, 1];
            NewColumn[2, 2] = state[2, 2];
            NewColumn[2, 3] = state[2, 3];
            NewColumn[3, 0] = state[3, 0];
            NewColumn[3, 1] = state[3, 1];
            NewColumn[3, 2] = state[3, 2];
            NewColumn[3, 3] = state[3, 3];


            state[0, 0] = (byte)(FFMul(0x0e, NewColumn[0, 0]) ^ FFMul(0x0b, NewColumn[0, 1]) ^ FFMul(0x0d, NewColumn[0, 2]) ^ FFMul(0x09, NewColumn[0, 3]));

            state[0, 1] = (byte)(FFMul(0x0e, NewColumn[0, 1]) ^ FFMul(0x0b, NewColumn[0, 2]) ^ FFMul(0x0d, NewColumn[0, 3]) ^ FFMul(0x09, NewColumn[0, 0]));
            state[0, 2] = (byte)(FFMul(0x0e, NewColumn[0, 2]) ^ FFMul(0x0b, NewColumn[0, 3]) ^ FFMul(0x0d, NewColumn[0, 0]) ^ FFMul(0x09, NewColumn[0, 1]));
            state[0, 3] = (byte)(FFMul(0x0e, NewColumn[0, 3]) ^ FFMul(0x0b, NewColumn[0, 0]) ^ FFMul(0x0d, NewColumn[0, 1]) ^ FFMul(0x09, NewColumn[0, 2]));
            state[1, 0] = (byte)(FFMul(0x0e, NewColumn[1, 0]) ^ FFMul(0x0b, NewColumn[1, 1]) ^ FFMul(0x0d, NewColumn[1, 2]) ^ FFMul(0x09, NewColumn[1, 3]));
            state[1, 1] = (byte)(FFMul(0x0e, NewColumn[1, 1]) ^ FFMul(0x0b, NewColumn[1, 2]) ^ FFMul(0x0d, NewColumn[1, 3]) ^ FFMul(0x09, NewColumn[1, 0]));
            state[1, 2] = (byte)(FFMul(0x0e, NewColumn[1, 2]) ^ FFMul(0x0b, NewColumn[1, 3]) ^ FFMul(0x0d, NewColumn[1, 0]) ^ FFMul(0x09, NewColumn[1, 1]));
            state[1, 3] = (byte)(FFMul(0x0e, NewColumn[1, 3]) ^ FFMul(0x0b, NewColumn[1, 0]) ^ FFMul(0x0d, NewColumn[1, 1]) ^ FFMul(0x09, NewColumn[1, 2]));
            state[2, 0] = (byte)(FFMul(0x0e, NewColumn[2, 0]) ^ FFMul(0x0b, NewColumn[2, 1]) ^ FFMul(0x0d, NewColumn[2, 2]) ^ FFMul(0x09, NewColumn[2, 3]));
            state[2, 1] = (byte)(FFMul(0x0e, NewColumn[2, 1]) ^ FFMul(0x0b, NewColumn[2, 2]) ^ FFMul(0x0d, NewColumn[2, 3]) ^ FFMul(0x09, NewColumn[2, 0]));
            state[2, 2] = (byte)(FFMul(0x0e, NewColumn[2, 2]) ^ FFMul(0x0b, NewColumn[2, 3]) ^ FFMul(0x0d, NewColumn[2, 0]) ^ FFMul(0x09, NewColumn[2, 1]));
            state[2, 3] = (byte)(FFMul(0x0e, NewColumn[2, 3]) ^ FFMul(0x0b, NewColumn[2, 0]) ^ FFMul(0x0d, NewColumn[2, 1]) ^ FFMul(0x09, NewColumn[2, 2]));
            state[3, 0] = (byte)(FFMul(0x0e, NewColumn[3, 0]) ^ FFMul(0x0b, NewColumn[3, 1]) ^ FFMul(0x0d, NewColumn[3, 2]) ^ FFMul(0x09, NewColumn[3, 3]));

            state[3, 1] = (byte)(FFMul(0x0e, NewColumn[3, 1]) ^ FFMul(0x0b, NewColumn[3, 2]) ^ FFMul(0x0d, NewColumn[3, 3]) ^ FFMul(0x09, NewColumn[3, 0]));
            state[3, 2] = (byte)(FFMul(0x0e, NewColumn[3, 2]) ^ FFMul(0x0b, NewColumn[3, 3]) ^ FFMul(0x0d, NewColumn[3, 0]) ^ FFMul(0x09, NewColumn[3, 1]));
            state[3, 3] = (byte)(FFMul(0x0e, NewColumn[3, 3]) ^ FFMul(0x0b, NewColumn[3, 0]) ^ FFMul(0x0d, NewColumn[3, 1]) ^ FFMul(0x09, NewColumn[3, 2]));
        }
    }
}
