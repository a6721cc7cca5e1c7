using DAL;
using Xunit;

namespace SiteTests
{
    // The DAL builds its SQL text by hand and relies on SqlText to double single quotes.
    public class SqlTextTests
    {
        [Fact]
        public void EscapeAndQuoteDoubleSingleQuotesAndPassNull()
        {
            Assert.Equal("O''Brien''s", SqlText.Escape("O'Brien's"));
            Assert.Equal("O''Brien''s", SqlText.Quote("O'Brien's"));
            Assert.Null(SqlText.Escape(null));
            Assert.Null(SqlText.Quote(null));
        }
    }
}
