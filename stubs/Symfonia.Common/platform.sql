-- Stand-in for the host platform's own tables (Symfonia.Common): structure tree, element kinds,
-- operations, permissions, users, dimensions, classifications, persons and employees.
-- Schema cmn; every name is lower case. The tables of single classifications (cls_<id>) are
-- made at run time by FClasifications.AddClasification. Running it again empties the schema.
DROP SCHEMA IF EXISTS cmn CASCADE;
CREATE SCHEMA cmn;

CREATE TABLE cmn.elementkinds (
	id serial PRIMARY KEY,
	guid uuid NOT NULL UNIQUE,
	shortcut varchar(100),
	name varchar(255),
	owner varchar(100),
	secured boolean NOT NULL DEFAULT false,
	securedname varchar(255),
	secureddescription varchar(255)
);

CREATE TABLE cmn.operations (
	id serial PRIMARY KEY,
	guid uuid NOT NULL,
	elementkindid integer NOT NULL REFERENCES cmn.elementkinds(id) ON DELETE CASCADE,
	name varchar(255),
	description varchar(255),
	UNIQUE (elementkindid, guid)
);

CREATE TABLE cmn.elements (
	id serial PRIMARY KEY,
	guid uuid NOT NULL UNIQUE,
	elementkindid integer NOT NULL,
	shortcut varchar(255),
	title varchar(255),
	position integer NOT NULL DEFAULT 0,
	active boolean NOT NULL DEFAULT true
);
CREATE INDEX elements_kind ON cmn.elements (elementkindid, shortcut);

-- Extended attributes of elements (e.g. 'numer MPK' of a cost centre).
CREATE TABLE cmn.elementattributes (
	id serial PRIMARY KEY,
	elementid integer NOT NULL REFERENCES cmn.elements(id) ON DELETE CASCADE,
	name varchar(255) NOT NULL,
	title varchar(255),
	value text
);

CREATE TABLE cmn.users (
	id serial PRIMARY KEY,
	guid uuid NOT NULL UNIQUE,
	login varchar(100) NOT NULL,
	name varchar(255),
	active boolean NOT NULL DEFAULT true
);

-- A row grants one operation on one element to one user (by the user's Guid).
CREATE TABLE cmn.permissions (
	userguid uuid NOT NULL,
	elementid integer NOT NULL REFERENCES cmn.elements(id) ON DELETE CASCADE,
	operationid integer NOT NULL REFERENCES cmn.operations(id) ON DELETE CASCADE,
	PRIMARY KEY (userguid, elementid, operationid)
);

-- dimtype: 0 user, 1 application, 2 application data; clrtype: a .NET type name.
CREATE TABLE cmn.dimensions (
	id serial PRIMARY KEY,
	guid uuid NOT NULL UNIQUE,
	name varchar(255),
	symbol varchar(100) NOT NULL,
	clrtype varchar(100) NOT NULL DEFAULT 'System.String',
	elementkindid integer,
	dimtype integer NOT NULL DEFAULT 0,
	active boolean NOT NULL DEFAULT true
);

CREATE TABLE cmn.clasificationdefs (
	id serial PRIMARY KEY,
	guid uuid NOT NULL UNIQUE,
	name varchar(255),
	description varchar(255),
	application varchar(100),
	applicationname varchar(255),
	ownerguid uuid
);

CREATE TABLE cmn.clasificationdefdims (
	defid integer NOT NULL REFERENCES cmn.clasificationdefs(id) ON DELETE CASCADE,
	dimensionid integer NOT NULL REFERENCES cmn.dimensions(id),
	dimorder integer NOT NULL DEFAULT 0,
	active boolean NOT NULL DEFAULT true,
	PRIMARY KEY (defid, dimensionid)
);

-- tablename: cmn.<tablename> holds elementid (uuid) and one dim_<symbol> column per dimension.
CREATE TABLE cmn.clasifications (
	id serial PRIMARY KEY,
	guid uuid NOT NULL UNIQUE,
	defid integer NOT NULL REFERENCES cmn.clasificationdefs(id) ON DELETE CASCADE,
	name varchar(255),
	description varchar(255),
	mastertable varchar(255),
	mastertabletitle varchar(255),
	multivalue boolean NOT NULL DEFAULT false,
	tablename varchar(100)
);

CREATE TABLE cmn.persons (
	id serial PRIMARY KEY,
	guid uuid NOT NULL UNIQUE,
	firstname varchar(100),
	surname varchar(100),
	birthdate timestamp
);

-- An employee of the platform; guid is the employee's Guid in KDF (IdSC).
CREATE TABLE cmn.employees (
	id serial PRIMARY KEY,
	guid uuid NOT NULL UNIQUE,
	personguid uuid NOT NULL
);
