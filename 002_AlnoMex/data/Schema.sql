create table if not exists user (id integer primary key autoincrement, name text, password text, realname text, token text, remrmberpwd boolean, loginstatus boolean);
create table if not exists document (id integer primary key autoincrement, name text, type text, path text, size text, pages integer, status text);
create table if not exists course (id integer primary key autoincrement, name text, size text, type text, status text, creationTime text, fullName text);
