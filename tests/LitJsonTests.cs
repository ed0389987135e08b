/*
 * Checks that JsonWriter.WriteProperty writes long, string, bool and double values compactly; the
 * assembly attribute runs tests one at a time, as they share the console and prefs file.
 */
using LitJson;
using LitJson.Extensions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LitJsonTests
{
    [Fact]
    public void WritePropertyWritesEachKindOfValue()
    {
        var w = new JsonWriter();
        w.WriteObjectStart();
        w.WriteProperty("coins", 500L);
        w.WriteProperty("car", "truck");
        w.WriteProperty("free", true);
        w.WriteProperty("speed", 1.5);
        w.WriteObjectEnd();
        Assert.Equal("{\"coins\":500,\"car\":\"truck\",\"free\":true,\"speed\":1.5}", w.ToString());
    }
}
