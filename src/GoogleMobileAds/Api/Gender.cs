namespace GoogleMobileAds.Api
{
    // The gender of the app user.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender field means Unknown.
        /// </summary>
        Unknown, Male, Female
    }
}
