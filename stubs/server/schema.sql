-- Stand-in for the maker's server (a MySQL database on the maker's host): its schema for MariaDB.
-- The access periods are a view that never yields a row, so the access check always refuses.
-- Loaded by start.sh; it can be loaded again.
CREATE DATABASE IF NOT EXISTS webexternalki CHARACTER SET utf8mb4;
USE webexternalki;
-- The engineers who used the program.
CREATE TABLE IF NOT EXISTS persons (
    num VARCHAR(20) PRIMARY KEY,
    fullname VARCHAR(255) NOT NULL,
    email VARCHAR(255) NOT NULL,
    phone VARCHAR(50) NOT NULL,
    version VARCHAR(20) NOT NULL,
    saved DATETIME NOT NULL);
-- The address of the state cadastre's web service: its stand-in on this machine.
CREATE TABLE IF NOT EXISTS rosreestr (id TINYINT PRIMARY KEY, url VARCHAR(255) NOT NULL);
REPLACE INTO rosreestr VALUES (1, 'http://127.0.0.1:8095/');
-- The published versions of the program.
CREATE TABLE IF NOT EXISTS versions (version VARCHAR(20) PRIMARY KEY);
CREATE OR REPLACE VIEW access AS
    SELECT CAST(NULL AS CHAR(20)) AS num, CAST(NULL AS DATE) AS date_end FROM DUAL WHERE FALSE;
CREATE USER IF NOT EXISTS 'webexternalki'@'127.0.0.1' IDENTIFIED BY 'webexternalki';
GRANT SELECT, INSERT, UPDATE ON webexternalki.persons TO 'webexternalki'@'127.0.0.1';
GRANT SELECT ON webexternalki.rosreestr TO 'webexternalki'@'127.0.0.1';
GRANT SELECT ON webexternalki.versions TO 'webexternalki'@'127.0.0.1';
GRANT SELECT ON webexternalki.access TO 'webexternalki'@'127.0.0.1';
