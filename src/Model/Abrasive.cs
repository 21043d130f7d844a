/*
 * Plain record of an abrasive: lot number, type and manufacturer.
 */
namespace WvvmDemo.Model
{
    public class Abrasive
    {
        public string LotNumber { get; set; }
        public string Type { get; set; }
        public string Manufacture { get; set; }
    }
}
