/*
 * Exercises the scale setup module's scale class against the test scale: menu option masks and
 * settings, refused writes, calibration, the intro text, saving and factory restore, and unit
 * switching. Every test starts from OpenFactory, which zeroes the load, opens the port and
 * restores the factory menu settings. That way, values written by an earlier test do not carry
 * over.
 */
using System.Threading;
using System.Threading.Tasks;
using MyScale;
using Xunit;

namespace Ixtera.Tests.Scale
{
    /// <summary>MyScale.Scale (003) through DllWrapper against the srvind20 stand-in.</summary>
    [Collection("Scale")]
    public class ScaleSetupScaleTests
    {
        /// <summary>
        /// The factory restore is what makes the defaults asserted later hold, such as W at 3 and M
        /// at 2.
        /// </summary>
        private static async Task<MyScale.Scale> OpenFactory()
        {
            ScaleCollection.Load("0");
            var scale = new MyScale.Scale();
            Assert.True(await scale.open(ScaleCollection.Port) > 0);
            Assert.Equal(scaleError.OK, await scale.restoreMenuFactorySettings());
            return scale;
        }

        [Fact]
        public async Task ReadsOptionMaskAndSettingAndWritesASetting()
        {
            var scale = await OpenFactory();
            // Calibration offers values 1, 3 and 10: bits 0, 2 and 9.
            var mask = await scale.readMenuOption("C");
            Assert.Equal(scaleError.OK, mask.result);
            Assert.Equal(0x205, mask.v32);
            // W starts at 3; writeMenuOption then changes it to 5, as the next read shows.
            Assert.Equal(3, (await scale.readMenuSetting("W")).v16);

            Assert.Equal(scaleError.OK, await scale.writeMenuOption("W", 5));
            Assert.Equal(5, (await scale.readMenuSetting("W")).v16);
            scale.close();
        }

        [Fact]
        public async Task ErrorRepliesForLockedMenuAndUnknownEntry()
        {
            var scale = await OpenFactory();
            // Setting X to 2 locks menu writes, so M is refused with ERROR_DEVICE. With X back at
            // 1, C still refuses 2, a value outside the 1, 3 and 10 that its mask offers.
            Assert.Equal(scaleError.OK, await scale.writeMenuSetting("X", 2));
            Assert.Equal(scaleError.ERROR_DEVICE, await scale.writeMenuSetting("M", 1));
            Assert.Equal(scaleError.OK, await scale.writeMenuSetting("X", 1));
            Assert.Equal(scaleError.ERROR_DEVICE, await scale.writeMenuSetting("C", 2));
            // An entry the scale does not know, Q, gives ERROR_FATAL.
            Assert.Equal(scaleError.ERROR_FATAL, (await scale.readMenuOption("Q")).result);
            scale.close();
        }

        [Fact]
        public async Task CalibrationRunsUntilItEndsOrIsStopped()
        {
            var scale = await OpenFactory();
            // SRVIND20_CAL_MS sets how long the scale's calibration runs, so the 400 ms sleep
            // below outlasts it.
            System.Environment.SetEnvironmentVariable("SRVIND20_CAL_MS", "300");
            try
            {
                Assert.Equal(scaleError.CAL_NOT_ACTIVE, (await scale.getCalStatus()).result);
                // When no calibration runs, doCal starts one and reports 1 in v16; calling it
                // again while one runs stops it and reports 0.
                Assert.Equal(1, (await scale.doCal()).v16);
                Assert.Equal(scaleError.CAL_ACTIVE, (await scale.getCalStatus()).result);
                Thread.Sleep(400);
                Assert.Equal(scaleError.CAL_NOT_ACTIVE, (await scale.getCalStatus()).result);

                Assert.Equal(1, (await scale.doCal()).v16);
                var stop = await scale.doCal();
                Assert.Equal(scaleError.OK, stop.result);
                Assert.Equal(0, stop.v16);

                // Calibration "Locked" (value 10) refuses it.
                await scale.writeMenuSetting("C", 10);
                Assert.Equal(scaleError.ERROR_DEVICE, (await scale.doCal()).result);
            }
            finally
            {
                // Clearing the variable and restoring factory settings undoes the short
                // calibration time and the locked calibration, so later tests start clean.
                System.Environment.SetEnvironmentVariable("SRVIND20_CAL_MS", null);
                await scale.restoreMenuFactorySettings();
                scale.close();
            }
        }

        [Fact]
        public async Task IntroTextIsWrittenAndReadBack()
        {
            var scale = await OpenFactory();
            Assert.Equal(scaleError.OK, await scale.writeIntroString("LAB 2"));
            Assert.Equal("LAB 2", (await scale.readIntroString()).s);
            // An empty intro text is accepted and reads back empty.
            Assert.Equal(scaleError.OK, await scale.writeIntroString(""));
            Assert.Equal("", (await scale.readIntroString()).s);
            scale.close();
        }

        [Fact]
        public async Task SaveKeepsSettingsAndRestoreBringsFactoryValues()
        {
            var scale = await OpenFactory();
            await scale.writeMenuSetting("M", 4);
            // Saving keeps M at 4, but a factory restore still brings it back to 2.
            Assert.Equal(scaleError.OK, await scale.saveMenuSettings());
            Assert.Equal(4, (await scale.readMenuSetting("M")).v16);

            Assert.Equal(scaleError.OK, await scale.restoreMenuFactorySettings());
            Assert.Equal(2, (await scale.readMenuSetting("M")).v16);
            scale.close();
        }

        [Fact]
        public async Task UnitSwitchShowsTheOtherUnit()
        {
            var scale = await OpenFactory();
            // Taring at zero load means the load set next is read unchanged.
            await scale.doTare();
            // 453.59237 g is exactly one pound, so after the toggle the reading is +1.000 lb;
            // toggling back shows the grams rounded to three decimals, 453.592.
            ScaleCollection.Load("453.59237");
            Assert.Equal(scaleError.OK, (await scale.toggleUnit()).result);
            Assert.Equal("W;S;+    1.000;lb\r", (await scale.getWeight()).s);
            await scale.toggleUnit();
            Assert.Equal("W;S;+  453.592;g\r", (await scale.getWeight()).s);
            ScaleCollection.Load("0");
            scale.close();
        }
    }
}
