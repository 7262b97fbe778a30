-- Stand-in for the SQL Server words the given SQL templates use (NVARCHAR, LEN, text + text), made to work on PostgreSQL.
CREATE DOMAIN nvarchar AS text;
CREATE FUNCTION len(text) RETURNS integer AS 'SELECT length(rtrim($1))' LANGUAGE sql IMMUTABLE;
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
