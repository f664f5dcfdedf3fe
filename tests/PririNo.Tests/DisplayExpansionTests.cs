/*
 * Checks that ExpandDisplays replaces each group's template display with concrete display items. A
 * TOU register template becomes one item per register, channel and current or history slot, with
 * channel names taken from the STOD parameter list, and a demand template becomes its current
 * value followed by each history. The configuration is built in memory and the expanded lists are
 * read back from the same group objects.
 */
using System.Collections.Generic;
using System.Linq;
using PririNo;
using VelriNex;
using VelriNex.ConfigurationData;
using Xunit;

namespace PririNo.Tests
{
    public class DisplayExpansionTests
    {
        [Fact]
        public void RegisterTemplateBecomesTheRegisterChannelHistoryMatrixAndDemandItemsGetTheirHistories()
        {
            // Template of a TOU register group: 2 registers (Type3), 2 channels (Type2), 1 history (Type1), with current values.
            Display touTemplate = new Display((int)ConstSEM.DisplayGroup.Profiles, 0, 1, 2, 2) { FHistoryTypeCode = 0 };
            // A history count of 2 with FHistoryTypeCode -1 gives three items: the current value,
            // then Hist 1 and Hist 2, each named by appending the slot to FDisplayName.
            Display demandTemplate = new Display((int)ConstSEM.DisplayGroup.IndividualDemand, (int)ConstSEM.DisplayItemCode.StandardDemand, 2, -1, -1) { FHistoryTypeCode = -1, FDisplayName = "MD kW" };
            Cfg_ConfigurationData cfg = new Cfg_ConfigurationData
            {
                FObjDisplayData = new Cfg_DisplayData
                {
                    FListGroupMaster = new List<GroupDisplay>
                    {
                        new GroupDisplay { FGroupNo = touTemplate.FGroupNo, FListDisplay = new List<Display> { touTemplate } },
                        new GroupDisplay { FGroupNo = demandTemplate.FGroupNo, FListDisplay = new List<Display> { demandTemplate } }
                    }
                },
                FObjStodData = new Cfg_StodData
                {
                    FObjListPrimaryChnMDReg = new List<Cfg_Parameters>
                    {
                        new Cfg_Parameters { FParameterCode = 0, FParameterName = "kWh" },
                        new Cfg_Parameters { FParameterCode = 1, FParameterName = "kVAh" }
                    }
                }
            };

            ConfigurationUtility.ExpandDisplays(cfg);

            List<Display> tou = cfg.FObjDisplayData.FListGroupMaster[0].FListDisplay;
            // Register is the outermost loop, then channel, then current before history. Channel
            // names come from FParameterName, matched by FParameterCode 0 and 1.
            Assert.Equal(new[]
            {
                "Current, TOU Reg 1, kWh", "Hist 1, TOU Reg 1, kWh", "Current, TOU Reg 1, kVAh", "Hist 1, TOU Reg 1, kVAh",
                "Current, TOU Reg 2, kWh", "Hist 1, TOU Reg 2, kWh", "Current, TOU Reg 2, kVAh", "Hist 1, TOU Reg 2, kVAh"
            }, tou.Select(d => d.FDisplayName));
            Display last = tou.Last();
            // Expanded items set the item code to -1 and carry zero-based indices: Type1 1 is Hist
            // 1, Type2 1 is the kVAh channel and Type3 1 is TOU Reg 2.
            Assert.Equal(new[] { -1, 1, 1, 1 }, new[] { last.FItemCode, last.FType1Code, last.FType2Code, last.FType3Code });

            Assert.Equal(new[] { "MD kW Current", "MD kW Hist 1", "MD kW Hist 2" },
                cfg.FObjDisplayData.FListGroupMaster[1].FListDisplay.Select(d => d.FDisplayName));
        }
    }
}
