// Stand-in for the ads plugin: its house-ad instance, whose country code is the setting HOUSE_AD_COUNTRY.
public static class PluginInterface
{
    public static HouseAd HouseAdInstance = new HouseAd();

    public class HouseAd
    {
        public string m_CountryCode = System.Environment.GetEnvironmentVariable("HOUSE_AD_COUNTRY");
    }
}
