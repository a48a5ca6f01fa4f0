-- Stand-in for the Oracle server: Oracle's dictionary views over the current schema of PostgreSQL,
-- names and types upper-cased as Oracle shows them.
CREATE OR REPLACE VIEW USER_TABLES AS
	SELECT UPPER(table_name) AS TABLE_NAME FROM information_schema.tables
	WHERE table_schema = current_schema AND table_type = 'BASE TABLE';

CREATE OR REPLACE VIEW USER_TAB_COLUMNS AS
	SELECT UPPER(table_name) AS TABLE_NAME, UPPER(column_name) AS COLUMN_NAME, UPPER(data_type) AS DATA_TYPE
	FROM information_schema.columns WHERE table_schema = current_schema
	ORDER BY table_name, ordinal_position;

CREATE OR REPLACE VIEW USER_IND_COLUMNS AS
	SELECT UPPER(i.relname) AS INDEX_NAME, UPPER(t.relname) AS TABLE_NAME, UPPER(a.attname) AS COLUMN_NAME
	FROM pg_index x
	JOIN pg_class i ON i.oid = x.indexrelid
	JOIN pg_class t ON t.oid = x.indrelid
	JOIN pg_attribute a ON a.attrelid = t.oid AND a.attnum = ANY (x.indkey)
	WHERE t.relnamespace = current_schema::regnamespace;

CREATE OR REPLACE VIEW USER_CONSTRAINTS AS
	SELECT UPPER(i.relname) AS INDEX_NAME, UPPER(c.contype::text) AS CONSTRAINT_TYPE
	FROM pg_constraint c
	JOIN pg_class i ON i.oid = c.conindid
	WHERE c.contype IN ('p', 'u') AND c.connamespace = current_schema::regnamespace;
