/*
 * Checks the text tables that turn numeric codes into messages. These cover status messages,
 * operation descriptions in progress, success and failure forms, result-code messages, unit
 * multipliers and password-level indices. The operation description setters fill three strings
 * passed by reference: operation, status and result. The Texts helper gathers all nine strings for
 * one code so that whole sets can be compared. A code with no entry either returns an empty string
 * or leaves the caller's strings as they were, depending on the table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ZalviLin.Tests
{
    public class DescriptionTests
    {
        /// <summary>
        /// The nine values are the progress, success and failure triples, in that order. Every
        /// string starts empty so that a code with no text shows up as empty entries.
        /// </summary>
        private static string[] Texts(int code)
        {
            string o1 = "", s1 = "", r1 = "", o2 = "", s2 = "", r2 = "", o3 = "", s3 = "", r3 = "";
            OperationTypeDescription.SetUpProgress(code, ref o1, ref s1, ref r1);
            OperationTypeDescription.SetUpSuccess(code, ref o2, ref s2, ref r2);
            OperationTypeDescription.SetUpFailure(code, ref o3, ref s3, ref r3);
            return new[] { o1, s1, r1, o2, s2, r2, o3, s3, r3 };
        }

        [Fact]
        public void StatusTextsByCode()
        {
            Assert.Equal("Success.", StatusMessageDescription.GetStatusMessages(0));
            Assert.Equal("Another client is connected with the meter, Port access denied for the request.",
                         StatusMessageDescription.GetStatusMessages(StatusMessageDescription.COMM_PORT_INUSE));
            Assert.Equal("Meter Unlock failed, Service Order Number Is Mandatory.",
                         StatusMessageDescription.GetStatusMessages(ConstantDeclaration.FactoryResetError_AppCode.InvalidSONo));
            // An unknown status code, 5 here, returns an empty string rather than throwing.
            Assert.Equal("", StatusMessageDescription.GetStatusMessages(5));
        }

        [Fact]
        public void OperationTextsByCode()
        {
            Assert.Equal(new[] { "Set Display Configuration", "In Progress...", "Configuring Parameters in Meter...",
                                 "Set Display Configuration", "Completed...", "Parameters configured successfully...",
                                 "Set Display Configuration", "Failed...", "Configuring Parameters action failed..." },
                         Texts(OperationType.ApplyPara));

            // The energy reading screen passes 60; profile reads have texts only on failure.
            string op = "kept", status = "kept", result = "kept";
            // For code 60 the progress setter leaves the strings at "kept", so it does not clear
            // them when it has no text for a code.
            OperationTypeDescription.SetUpProgress(60, ref op, ref status, ref result);
            Assert.Equal("kept", op);
            OperationTypeDescription.SetUpFailure(60, ref op, ref status, ref result);
            Assert.Equal(new[] { "Read Energy Profile", "Failed...", "Profile reading action failed..." }, new[] { op, status, result });

            // The firmware screen reports an offline upgrade (file prepared) under its own code.
            OperationTypeDescription.SetUpSuccess((int)ConstantDeclaration.OperationType.RC_UPLOAD_FIRMWARE_UPGRADE_InProgress_OfflineMode, ref op, ref status, ref result);
            Assert.Equal(new[] { "Firmware Upgrade", "Prepared...", "Firmware upgrade file prepared successfully..." }, new[] { op, status, result });
        }

        [Fact]
        public void EveryOperationCodeHasItsOwnTexts()
        {
            // Every public static field of OperationTypeConstants is read as an int. The test
            // expects 74 distinct codes.
            int[] codes = typeof(OperationTypeConstants).GetFields(BindingFlags.Public | BindingFlags.Static)
                                                        .Select(f => (int)f.GetValue(null)).ToArray();
            Assert.Equal(74, codes.Distinct().Count());
            List<string> results = codes.Select(c => string.Join("|", Texts(c))).ToList();
            // Texts(-1) stands for the result of an unknown code. No listed code may produce the
            // same nine strings.
            Assert.DoesNotContain(string.Join("|", Texts(-1)), results);
            // Each code's joined nine strings must be unique, so no two codes share an identical
            // set of texts.
            Assert.Equal(codes.Length, results.Distinct().Count());
        }

        [Fact]
        public void ResultCodeTextsByCode()
        {
            Assert.Equal("Tariffid length should be less than 6", ResultCodeDesc.GetResultCodeMessage(236));
            Assert.Equal("Duplicate Dates Are Not Allowed", ResultCodeDesc.GetResultCodeMessage(ResultCode.DuplicateDSTDate));
            // NoError and AtLeastOneBilling both map to an empty message.
            Assert.Equal("", ResultCodeDesc.GetResultCodeMessage(ResultCode.NoError));
            Assert.Equal("", ResultCodeDesc.GetResultCodeMessage(ResultCode.AtLeastOneBilling));
        }

        [Fact]
        public void UnitsMultiplierFollowsTheUnit()
        {
            // "varh" maps to a parameter type whose multiplier is 0.001, while "V" maps to 1.0.
            // "Hz" maps to pNone.
            Assert.Equal(0.001, DLMSReadingConstants.GetUnitsMultiplier(DLMSReadingConstants.GetParameterTypeFromUnit("varh")));
            Assert.Equal(1.0, DLMSReadingConstants.GetUnitsMultiplier(DLMSReadingConstants.GetParameterTypeFromUnit("V")));
            Assert.Equal(DLMSReadingConstants.ParamType.pNone, DLMSReadingConstants.GetParameterTypeFromUnit("Hz"));
        }

        [Fact]
        public void PasswordLevelIndexOutsideTheRangeMeansAutomatic()
        {
            // Index 4 gives COP5_MOP, -2 gives COP5_LevelSelectNone and 6 gives
            // COP5_LevelSelectAutomatic.
            Assert.Equal(ConstantDeclaration.CoP5PasswordLevel.COP5_MOP, ConstantDeclaration.EnumIndexToCoP5Level(4));
            Assert.Equal(ConstantDeclaration.CoP5PasswordLevel.COP5_LevelSelectNone, ConstantDeclaration.EnumIndexToCoP5Level(-2));
            Assert.Equal(ConstantDeclaration.CoP5PasswordLevel.COP5_LevelSelectAutomatic, ConstantDeclaration.EnumIndexToCoP5Level(6));
        }
    }
}
