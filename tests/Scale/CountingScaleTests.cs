/*
 * Exercises the counting module's scale class against the test scale on ScaleCollection.Port:
 * opening and closing, taring, weight strings, error replies and unit switching.
 * ScaleCollection.Load sets the load that the scale reports. The tests in the Scale collection run
 * one after another, so a test puts the load back to 0 after leaving a tare or a moving load
 * behind.
 */
using System.Threading.Tasks;
using Counting;
using Xunit;

namespace Ixtera.Tests.Scale
{
    /// <summary>Counting.Scale (001) through DllWrapper against the srvind20 stand-in.</summary>
    [Collection("Scale")]
    public class CountingScaleTests
    {
        [Fact]
        public async Task OpenWeighTareAndClose()
        {
            var scale = new Counting.Scale();
            // The whole list entry is passed as the port name, as CountingViewModel does.
            Assert.True(await scale.open(ScaleCollection.Port) > 0);
            Assert.True(scale.isOpen());
            // Taring at zero load makes the readings below start from no tare.
            ScaleCollection.Load("0");
            Assert.Equal(scaleError.SUCCESS, (await scale.doTare()).result);

            ScaleCollection.Load("-12.5");
            // The reply holds W, then S for stable or U for unstable, the signed weight
            // right-aligned with three decimals, the unit and a carriage return.
            Assert.Equal("W;S;-   12.500;g\r", (await scale.getWeight()).s);
            ScaleCollection.Load("-12.5", stable: false);
            Assert.Equal("W;U;-   12.500;g\r", (await scale.getWeight()).s);

            ScaleCollection.Load("-12.5");
            // Taring at -12.5 makes the same load read +0.000; the tare is then reset at zero so
            // the next test starts without one.
            Assert.Equal(scaleError.SUCCESS, (await scale.doTare()).result);
            Assert.Equal("W;S;+    0.000;g\r", (await scale.getWeight()).s);
            ScaleCollection.Load("0");
            await scale.doTare();

            scale.close();
            Assert.False(scale.isOpen());
            // Once closed, a read returns ERROR_NOT_OPENED.
            Assert.Equal(scaleError.ERROR_NOT_OPENED, (await scale.getWeight()).result);
        }

        [Fact]
        public async Task EdAndEfRepliesAreErrors()
        {
            var scale = new Counting.Scale();
            await scale.open(ScaleCollection.Port);
            // ED: the scale can't tare while the load moves.
            ScaleCollection.Load("3", stable: false);
            // Both refusals reach the caller as ERROR_FATAL rather than as separate codes.
            Assert.Equal(scaleError.ERROR_FATAL, (await scale.doTare()).result);
            // EF: a menu entry the scale doesn't know.
            Assert.Equal(scaleError.ERROR_FATAL, (await scale.readMenuSetting("Q")).result);
            ScaleCollection.Load("0");
            scale.close();
        }

        [Fact]
        public async Task ToggleUnitReportsTheNewUnitAndOpenAgainKeepsTheHandle()
        {
            var scale = new Counting.Scale();
            ScaleCollection.Load("0");
            int hnd = await scale.open(ScaleCollection.Port);
            Assert.True(hnd > 0);
            // Asking again for the port that is already open gives the same handle.
            Assert.Equal(hnd, await scale.open(ScaleCollection.Port));
            // toggleUnit returns the new unit in v32: the first toggle gives 2 and the second
            // brings it back to 1.
            var first = await scale.toggleUnit();
            Assert.Equal(scaleError.SUCCESS, first.result);
            Assert.Equal(2, first.v32);
            Assert.Equal(1, (await scale.toggleUnit()).v32);
            scale.close();
        }

        [Fact]
        public async Task OpenFailsOnAnotherPortOrNone()
        {
            var scale = new Counting.Scale();
            ScaleCollection.Load("0");
            // A port name other than ScaleCollection.Port, or an empty one, makes open return a
            // negative value and leaves the scale closed.
            Assert.True(await scale.open("COM4 - USB Serial Port") < 0);
            Assert.False(scale.isOpen());
            Assert.True(await scale.open("") < 0);
        }
    }
}
