namespace dravevel.DsSalesOrderTableAdapters {
    using System.Data.SqlClient;
    
    public class DsSalesOrder {
    }
}
