namespace WvvmDemo.Model
{
    /// <summary>
    /// One measured point: arc height after an exposure time.
    /// </summary>
    public class MeasuredValue
    {
        public double Time { get; set; }
        public double Height { get; set; }
    }
}
