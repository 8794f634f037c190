using System;
using Mono.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Holds the connection to the table database for the whole session; the helpers read through it.
/// </summary>
public class SqliteHelper
{
    private SqliteConnection mConnection;

    public void Start(string connStr)
    {
        mConnection = new SqliteConnection(connStr);
        mConnection.Open();
    }

    /// <summary>
    /// All rows of a table, columns in table order; null when the query fails.
    /// </summary>
    public SqliteDataReader ReadTable(string table)
    {
        return ExeQuery("SELECT * FROM " + table);
    }

    /// <summary>
    /// The caller disposes the reader; null when the query fails.
    /// </summary>
    public SqliteDataReader ExeQuery(string sql)
    {
        try
        {
            SqliteCommand cmd = mConnection.CreateCommand();
            cmd.CommandText = sql;
            return cmd.ExecuteReader();
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            return null;
        }
    }

    // GameData.OnDisable and DBHelper.Close may both close it, so a second call does nothing.
    public void Close()
    {
        if (mConnection != null)
        {
            mConnection.Close();
            mConnection.Dispose();
            mConnection = null;
        }
    }
}
