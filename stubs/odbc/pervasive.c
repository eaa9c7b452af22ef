/* Stand-in for the Pervasive ODBC driver, registered with unixODBC as "Pervasive ODBC Interface"
 * (see stubs/Makefile). The database is a local SQLite file: DBQ in the connection string the
 * plug-in builds is its path (ServerName and TransportHint are not used), and a file that does not
 * exist fails to connect. Every other call goes to Debian's SQLite ODBC driver, which this library
 * is linked with; only SQLDriverConnect and SQLColAttribute are changed here. */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>
#include <sql.h>
#include <sqlext.h>

static void *sqlite_function(const char *name)
{
    return dlsym(dlopen(SQLITE_ODBC, RTLD_NOW), name);
}

/* Copies the DBQ value of the connection string, without the spaces after it, into path. */
static void find_database_path(const char *connection, char *path, size_t size)
{
    const char *start = strcasestr(connection, "DBQ=");
    size_t length = 0;
    if (start)
    {
        start += strlen("DBQ=");
        length = strcspn(start, ";");
        while (length > 0 && isspace((unsigned char)start[length - 1]))
            length--;
    }
    snprintf(path, size, "%.*s", (int)length, start ? start : "");
}

SQLRETURN SQL_API SQLDriverConnect(SQLHDBC hdbc, SQLHWND hwnd, SQLCHAR *in, SQLSMALLINT in_length,
                                   SQLCHAR *out, SQLSMALLINT out_max, SQLSMALLINT *out_length,
                                   SQLUSMALLINT completion)
{
    typedef SQLRETURN (SQL_API *connect_fn)(SQLHDBC, SQLHWND, SQLCHAR *, SQLSMALLINT, SQLCHAR *,
                                            SQLSMALLINT, SQLSMALLINT *, SQLUSMALLINT);
    char connection[4096], path[2048], sqlite_connection[4200];
    snprintf(connection, sizeof connection, "%.*s",
             in_length == SQL_NTS ? (int)strlen((char *)in) : (int)in_length, (char *)in);
    find_database_path(connection, path, sizeof path);
    snprintf(sqlite_connection, sizeof sqlite_connection, "Database=%s;NoCreat=1;", path);
    return ((connect_fn)sqlite_function("SQLDriverConnect"))(hdbc, hwnd, (SQLCHAR *)sqlite_connection, SQL_NTS,
                                                            out, out_max, out_length, SQL_DRIVER_NOPROMPT);
}

/* The SQLite driver gives SQL_CHAR as the concise type of binary columns; their SQL_DESC_TYPE is
 * right, so binary columns are answered with that. */
SQLRETURN SQL_API SQLColAttribute(SQLHSTMT hstmt, SQLUSMALLINT column, SQLUSMALLINT field,
                                  SQLPOINTER text, SQLSMALLINT text_max, SQLSMALLINT *text_length,
                                  SQLLEN *number)
{
    typedef SQLRETURN (SQL_API *attribute_fn)(SQLHSTMT, SQLUSMALLINT, SQLUSMALLINT, SQLPOINTER,
                                              SQLSMALLINT, SQLSMALLINT *, SQLLEN *);
    attribute_fn attribute = (attribute_fn)sqlite_function("SQLColAttribute");
    SQLRETURN result = attribute(hstmt, column, field, text, text_max, text_length, number);
    SQLLEN type;
    if (field == SQL_DESC_CONCISE_TYPE && SQL_SUCCEEDED(result)
        && SQL_SUCCEEDED(attribute(hstmt, column, SQL_DESC_TYPE, NULL, 0, NULL, &type))
        && (type == SQL_BINARY || type == SQL_VARBINARY || type == SQL_LONGVARBINARY))
        *number = type;
    return result;
}
