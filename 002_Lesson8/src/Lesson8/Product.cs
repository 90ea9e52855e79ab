/*
 * Plain data classes returned by the service operations: Product with a decimal list price, and
 * Artist with a group flag.
 */
namespace Lesson8
{
    public class Product
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public decimal ListPrice { get; set; }
    }

    public class Artist
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsGroup { get; set; }
    }
}
