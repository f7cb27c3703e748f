/*
 * Checks that FilterFavorite equality and hash codes rest on the name alone. The stored filter
 * states don't count, the name comparison is case-sensitive, and two null names are equal.
 */
using Ixtera.GARVEREN.Controls;
using Xunit;

namespace Ixtera.Tests.Controls
{
    public class FilterFavoriteTests
    {
        [Fact]
        public void FavoritesAreTheSameByNameWhateverTheirStates()
        {
            var saved = new FilterFavorite("Open orders", new[] { new FilterState("state") });
            var again = new FilterFavorite("Open orders", null);

            Assert.Equal(saved, again);
            Assert.Equal(saved.GetHashCode(), again.GetHashCode());
            Assert.NotEqual(saved, new FilterFavorite("open orders", null));
            Assert.Equal(new FilterFavorite(null, null), new FilterFavorite(null, null));
        }
    }
}
