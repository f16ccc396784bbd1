namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Results delivered through ResultCallback implement this, so their status can always be read.
    /// </summary>
    public interface Result
    {
        /**
        * Gets a status object, which provides more detailed information about the
        * result.
        *
        */
        Status getStatus();
    }
}
