using System;
using System.Data;
using Library.Business;

namespace Example
{
    /// <summary>Uses the library as a page of the site would: adds a region with two cities and reads them back.</summary>
    public static class Program
    {
        public static void Main()
        {
            new Cls_REGIONS("Mekong Delta", false).doInsert();
            int regionId = Cls_REGIONS.getMaxIdAuto();
            new Cls_CITIES("Can Tho", regionId, false).doInsert();
            new Cls_CITIES("Ca Mau", regionId, false).doInsert();

            Cls_REGIONS region = Cls_REGIONS.getOject_Key(regionId);
            Console.WriteLine("Region " + region.Region_ID + ": " + region.RegionName);
            DataTable cities = Cls_CITIES.getDataTable_Where(Cls_CITIES.fn_Region_ID + " = " + regionId, Cls_CITIES.fn_City_ID);
            foreach (Cls_CITIES city in Cls_CITIES.getArrayObject(cities))
                Console.WriteLine("  city " + city.City_ID + ": " + city.CityName);
            Console.WriteLine("Cities in the database: " + Cls_CITIES.countRows(false));
        }
    }
}
