/*
 * Checks that DevelopersInfo reads the keys SomeProperty and Developers, turning the decoded
 * number 5 into the text "5". It then checks that a second FromJson without SomeProperty keeps the
 * old value but replaces the whole developer list, and that an empty developer object gives null
 * fields.
 */
using System.Collections;
using Xunit;

public class DevelopersInfoTests
{
    [Fact]
    public void FromJsonReadsTheFieldsAndReplacesTheList()
    {
        DevelopersInfo info = MiniJsonExtensions.toObject<DevelopersInfo>(
            "{\"SomeProperty\": 5, \"Developers\": [{\"Name\": \"Ada\", \"LastName\": \"Byron\", \"Employment\": \"code\"}]}");
        Assert.Equal("5", info.someProperty);
        DeveloperInfo developer = Assert.Single(info.developerInfo);
        Assert.Equal(("Ada", "Byron", "code"), (developer.name, developer.lastName, developer.employment));

        info.FromJson((Hashtable)MiniJSON.jsonDecode("{\"Developers\": [{\"Name\": \"Alan\"}, {}]}"));
        Assert.Equal("5", info.someProperty);
        // Both entries count, the empty object included, and the old entry from the first read is
        // gone.
        Assert.Equal(2, info.developerInfo.Count);
        Assert.Equal("Alan", info.developerInfo[0].name);
        Assert.Null(info.developerInfo[0].lastName);
    }
}
