-- The stored procedures that the library calls, as PostgreSQL functions in schema kd (loaded after
-- 01_schema.sql by db/setup.sh). The data-access stand-in calls them as
-- SELECT * FROM "kd"."<name in lower case>"(@p0, @p1, ...), passing the DALParameters by position
-- in the caller's order, so the parameters below keep the callers' names and order. SQL functions:
-- a parameter is referred to as $n, as a column of the same name would hide it.
--
-- Database state (SETTINGS rows of user 0): type 1 - version of the database (value), type 2 -
-- conversion begun and not finished (value <> 0), type 3 - migration in progress (value <> 0).
-- A database made by setup.sh is a KDF database of the version the library expects.
INSERT INTO kd.SETTINGS (usr, type, value) VALUES (0, 1, 1200);

-- VerifyKDFDatabase: one row with the state of the database for the expected Version.
-- 0 usable, 1 not a KDF database (no version), 2 other version, 3 broken conversion,
-- 4 in migration, 5 no settlement periods (no OKRESY row of typ 0).
CREATE FUNCTION kd.read_verifykdfdatabaseforhrf("Version" integer)
RETURNS TABLE (status integer) LANGUAGE sql STABLE AS $$
	SELECT CASE
		WHEN v.value IS NULL THEN 1
		WHEN v.value <> $1 THEN 2
		WHEN EXISTS (SELECT 1 FROM kd.SETTINGS s WHERE s.usr = 0 AND s.type = 2 AND s.value <> 0) THEN 3
		WHEN EXISTS (SELECT 1 FROM kd.SETTINGS s WHERE s.usr = 0 AND s.type = 3 AND s.value <> 0) THEN 4
		WHEN NOT EXISTS (SELECT 1 FROM kd.OKRESY o WHERE o.typ = 0) THEN 5
		ELSE 0 END
	FROM (SELECT (SELECT s.value FROM kd.SETTINGS s WHERE s.usr = 0 AND s.type = 1 ORDER BY s.id DESC LIMIT 1) AS value) v
$$;

-- Employees as of a date, with the columns that KDFEmployee.Read reads and, prefixed ck_, those of
-- CostCenter.Read: the cost centre is the structure-tree element (cmn.elements, attributes 'numer
-- MPK', 'numer konta analitycznego', 'numer konta syntetycznego') held by the employee's HR value
-- of element 15373 (FKDFEmployees.ID_Elementu_CENTRUM_KOSZTOW) valid on the date. An employee who
-- begins after the date is left out, except a planned one. Shared by the three readers below
-- (row type kd.kdf_employee).
CREATE TYPE kd.kdf_employee AS (id integer, "idCore" integer, "Guid" uuid, dataurodz timestamp, imie1 varchar,
	imie2 varchar, nazwisko varchar, plec varchar, pesel varchar, nip varchar, etat boolean, cywil boolean,
	coprat boolean, planed boolean, archiv boolean, beginingdate timestamp, positionname varchar, ck_id integer,
	ck_guid uuid, ck_displayname varchar, ck_number text, ck_accountnumber text, ck_syntheticaccountnumber text);
CREATE FUNCTION kd.kdf_employees_at("date" timestamp)
RETURNS SETOF kd.kdf_employee LANGUAGE sql STABLE AS $$
	SELECT p.id, coalesce(p.idCore, 0), p.guid, p.dataurodz, p.imie1, p.imie2, p.nazwisko, p.plec, p.pesel, p.nip,
		coalesce(p.etat, false), coalesce(p.cywil, false), coalesce(p.coprat, false), coalesce(p.planed, false),
		coalesce(p.archiv, false), p.beginingdate, p.positionname, e.id, e.guid, e.title,
		(SELECT a.value FROM cmn.elementattributes a WHERE a.elementid = e.id AND a.name = 'numer MPK' LIMIT 1),
		(SELECT a.value FROM cmn.elementattributes a WHERE a.elementid = e.id AND a.name = 'numer konta analitycznego' LIMIT 1),
		(SELECT a.value FROM cmn.elementattributes a WHERE a.elementid = e.id AND a.name = 'numer konta syntetycznego' LIMIT 1)
	FROM kd.VV_PRACOWNICY p
	LEFT JOIN LATERAL (SELECT i.element FROM kd.HRV_ROWS r JOIN kd.HRV_ITEMS i ON i.row_id = r.id
		WHERE r.employee_id = p.id AND r.definition_id = 15373 AND r.begin_date <= $1 AND r.end_date >= $1
		ORDER BY r.begin_date DESC, r.id DESC LIMIT 1) k ON true
	LEFT JOIN cmn.elements e ON e.id = k.element
	WHERE p.beginingdate IS NULL OR p.beginingdate <= $1 OR p.planed
$$;

-- _GetKDFEmployees: a null filter does not filter; id is the KDF id (0: a Guid-only identifier, no id), guid the platform's.
CREATE FUNCTION kd.sp_readkdfemployees("date" timestamp, id integer, guid uuid, archiv boolean, etat boolean,
	cywil boolean, plan boolean, cooperat boolean)
RETURNS SETOF kd.kdf_employee LANGUAGE sql STABLE AS $$
	SELECT * FROM kd.kdf_employees_at($1) e
	WHERE ($2 IS NULL OR $2 = 0 OR e.id = $2) AND ($3 IS NULL OR e."Guid" = $3) AND ($4 IS NULL OR e.archiv = $4)
		AND ($5 IS NULL OR e.etat = $5) AND ($6 IS NULL OR e.cywil = $6) AND ($7 IS NULL OR e.planed = $7)
		AND ($8 IS NULL OR e.coprat = $8)
	ORDER BY e.nazwisko, e.imie1, e.id
$$;

-- Employees with this first and last name (letter case aside).
CREATE FUNCTION kd.sp_readkdfemployeesbyname("date" timestamp, first text, last text)
RETURNS SETOF kd.kdf_employee LANGUAGE sql STABLE AS $$
	SELECT * FROM kd.kdf_employees_at($1) e
	WHERE lower(e.imie1) = lower($2) AND lower(e.nazwisko) = lower($3)
	ORDER BY e.id
$$;

-- Employees with the phrase (letter case aside, % and _ as plain characters) in a name, PESEL, NIP or position.
CREATE FUNCTION kd.sp_readkdfemployeesbytext("date" timestamp, "text" text)
RETURNS SETOF kd.kdf_employee LANGUAGE sql STABLE AS $$
	SELECT * FROM kd.kdf_employees_at($1) e
	WHERE concat_ws(' ', e.imie1, e.imie2, e.nazwisko, e.pesel, e.nip, e.positionname)
		ILIKE '%' || replace(replace(replace($2, '\', '\\'), '%', '\%'), '_', '\_') || '%'
	ORDER BY e.nazwisko, e.imie1, e.id
$$;

-- Event definitions of an event class (RELACJE typ 5, FKDFEmployeeEvents.REL_KLASY_ZDARZ) with every
-- bit of Flags1 in flagi1 and of Flags2 in flagi2 and no bit of NotFlags2 in flagi2; the columns of
-- DEF_ZDARZEN and the name of the balance element as resname, as ReadEventsTypes reads them.
CREATE FUNCTION kd.sp_readeventsdefsfromclass("EventClassId" integer, "Flags1" integer, "Flags2" integer, "NotFlags2" integer)
RETURNS TABLE (id integer, nazwa varchar, opis varchar, skrot varchar, flagi1 smallint, flagi2 smallint, flagi3 smallint,
	length smallint, ikona smallint, "offset" smallint, czas1 smallint, czas2 smallint, czas3 smallint, autor integer,
	transakcja integer, resources integer, resused integer, reslimit integer, reseval integer, reswymiar integer,
	planowane integer, flagi4 integer, reswymzal integer, resvalzal integer, resname varchar)
LANGUAGE sql STABLE AS $$
	SELECT d.id, d.nazwa, d.opis, d.skrot, d.flagi1, d.flagi2, d.flagi3, d.length, d.ikona, d."offset", d.czas1, d.czas2,
		d.czas3, d.autor, d.transakcja, d.resources, d.resused, d.reslimit, d.reseval, d.reswymiar, d.planowane,
		d.flagi4, d.reswymzal, d.resvalzal, s.nazwa
	FROM kd.DEF_ZDARZEN d LEFT JOIN kd.SKLADNIKI s ON s.id = d.resources
	WHERE EXISTS (SELECT 1 FROM kd.RELACJE r WHERE r.typ = 5 AND r.id_owner = $1 AND r.id_elem = d.id)
		AND (coalesce(d.flagi1, 0) & $2) = $2 AND (coalesce(d.flagi2, 0) & $3) = $3 AND (coalesce(d.flagi2, 0) & $4) = 0
	ORDER BY d.nazwa, d.id
$$;

-- HR elements (SKLADNIKI) whose values are taken from the time-clock classification dimension
-- (atrybut = the dimension's id); a row means the dimension is used in the HR module.
CREATE FUNCTION kd.sp_readparamsusingrcpdimension("Dimension" integer)
RETURNS TABLE (id integer, nazwa varchar) LANGUAGE sql STABLE AS $$
	SELECT s.id, s.nazwa FROM kd.SKLADNIKI s WHERE s.atrybut = $1 ORDER BY s.id
$$;
