/*
 * Replaces every row of one table on the local SQL Server connection with the rows a query returns
 * from the remote connection. TransferData first reads the whole destination table into memory as
 * a snapshot, then runs the query into a second in-memory table. In one local transaction it
 * deletes the destination rows and bulk-copies the query rows, mapping columns by name. If that
 * step fails, the transaction rolls back and the snapshot is written back in a second transaction.
 * A failed read ends the call before any change.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace quariZa
{
    public class DataTransfer
    {
        private readonly string connectionStringRemote;
        private readonly string connectionStringLocal;
        private readonly string selectQueryText;
        /// <summary>
        /// Used as the table name concatenated into the SELECT and DELETE text and as the bulk copy
        /// target, so it must name a table on the local connection.
        /// </summary>
        private readonly string bulkCopyDestinationDB;

        public DataTransfer(string connectionStringRemote, string connectionStringLocal, string selectQueryText, string bulkCopyDestinationDB)
        {
            this.connectionStringRemote = connectionStringRemote;
            this.connectionStringLocal = connectionStringLocal;
            this.selectQueryText = selectQueryText;
            this.bulkCopyDestinationDB = bulkCopyDestinationDB;
        }

        public void TransferData()
        {
            var destinationDataTable = new DataTable();
            var sourceDataTable = new DataTable();
            {
                using (SqlConnection sourceConnection = new SqlConnection(connectionStringRemote))
                using (SqlConnection destinationConnection = new SqlConnection(connectionStringLocal))
                {
                    if (sourceConnection.State != ConnectionState.Open) sourceConnection.Open();
                    if (destinationConnection.State != ConnectionState.Open) destinationConnection.Open();

                    try
                    {
                        // The destination is read before anything changes, so destinationDataTable
                        // holds the rows that the restore path writes back.
                        var selectTableCommand = new SqlCommand("SELECT * FROM " + bulkCopyDestinationDB, destinationConnection);
                        var selectTextQueryCommand = new SqlCommand(selectQueryText, sourceConnection);

                        using (var destinationAdapter = new SqlDataAdapter(selectTableCommand))
                        {
                            // Each fill may run up to 300 seconds, and both fills happen outside
                            // any transaction.
                            destinationAdapter.SelectCommand.CommandTimeout = 300;
                            destinationAdapter.Fill(destinationDataTable); //backpup destinationa
                        }

                        using (var sourceAdapter = new SqlDataAdapter(selectTextQueryCommand))
                        {
                            sourceAdapter.SelectCommand.CommandTimeout = 300;
                            sourceAdapter.Fill(sourceDataTable);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Došlo je do greške prilikom dohvaćanja podataka: " + ex.Message);
                        // Returning here leaves the destination untouched, and the using blocks
                        // still close both connections.
                        return;
                    }

                    // The DELETE and the bulk copy both join this transaction, so rolling it back
                    // undoes the delete together with any batches already sent.
                    using (var destinationTransaction = destinationConnection.BeginTransaction())
                    {
                        try
                        {
                            var deleteDestinationData = new SqlCommand("DELETE FROM " + bulkCopyDestinationDB, destinationConnection, destinationTransaction) { CommandTimeout = 300 };
                            deleteDestinationData.ExecuteNonQuery();

                            using (var bulkCopy = new SqlBulkCopy(destinationConnection, SqlBulkCopyOptions.Default, destinationTransaction))
                            {
                                bulkCopy.DestinationTableName = bulkCopyDestinationDB;
                                // With 1000 rows per batch, 2500 source rows go out in three
                                // batches. All of them stay inside the transaction, so a failure
                                // in the third also undoes the first two.
                                bulkCopy.BatchSize = 1000; // Define batch size as needed
                                bulkCopy.BulkCopyTimeout = 600; // Define timeout as needed

                                // Example of mapping columns between source and destination
                                foreach (DataColumn column in sourceDataTable.Columns)
                                {
                                    // Mapping by name lets the destination column order differ
                                    // from the query. A source column with no match in the table
                                    // makes WriteToServer throw, which leads to the rollback path.
                                    bulkCopy.ColumnMappings.Add(column.ToString(), column.ToString());
                                }

                                bulkCopy.WriteToServer(sourceDataTable);
                            }

                            destinationTransaction.Commit();
                            Console.WriteLine("Prijenos podataka uspješno završen.");
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Došlo je do greške prilikom prijenosa podataka: " + ex.Message);
                            // The rollback already brings the saved rows back, so the write-back
                            // first empties the table, and both run in one transaction of their own:
                            // the rows are neither doubled nor lost if the write-back fails.
                            destinationTransaction.Rollback();

                            // The snapshot came from SELECT * on the same table, so its column
                            // names match one to one. No batch size or timeout is set here, so the
                            // defaults apply: a single batch for all rows and 30 seconds. An
                            // exception in this block leaves the method once the finally block has
                            // run.
                            using (var restoreTransaction = destinationConnection.BeginTransaction())
                            using (var bulkCopy = new SqlBulkCopy(destinationConnection, SqlBulkCopyOptions.Default, restoreTransaction))
                            {
                                new SqlCommand("DELETE FROM " + bulkCopyDestinationDB, destinationConnection, restoreTransaction) { CommandTimeout = 300 }.ExecuteNonQuery();
                                bulkCopy.DestinationTableName = bulkCopyDestinationDB;
                                foreach (DataColumn column in destinationDataTable.Columns)
                                {
                                    bulkCopy.ColumnMappings.Add(column.ToString(), column.ToString());
                                }
                                bulkCopy.WriteToServer(destinationDataTable);
                                restoreTransaction.Commit();
                            }
                        }
                        finally
                        {

                            // Connection becomes null once the transaction has committed or rolled
                            // back, so this dispose runs only when neither happened.
                            if (destinationTransaction.Connection != null)
                            {
                                destinationTransaction.Dispose();
                            }
                            // Both in-memory tables are released however the write phase ended.
                            if (destinationDataTable != null)
                            {
                                destinationDataTable.Dispose();
                                destinationDataTable = null;
                            }
                            if (sourceDataTable != null)
                            {
                                sourceDataTable.Dispose();
                                sourceDataTable = null;
                            }
                        }
                    }

                }
            }
        }
    }
}
