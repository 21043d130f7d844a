/*
 * Plain record of a flapper: its type and lot number.
 */
namespace WvvmDemo.Model
{
    public class Flapper
    {
        public string Type { get; set; }
        public string LotNumber { get; set; }
    }
}
