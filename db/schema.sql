-- The tables that src/fMain.cs reads and writes, with only the columns it uses.
create table SYS_MACHINE_TYPE (MACHINE_TYPE_ID integer primary key, MACHINE_TYPE_NAME text, MACHINE_TYPE_DESC text, ENABLED text);
create table SYS_MACHINE (MACHINE_ID integer primary key, MACHINE_CODE text, MACHINE_DESC text, MACHINE_DESC2 text,
    MACHINE_TYPE_ID integer, ENABLED text, UPDATE_TIME date);
create table SYS_MACHINE_STATUS (STATUS_ID integer primary key, STATUS_NAME text, STATUS_COLOR text, FONT_COLOR text, DEFAULT_STATUS text);
create table SYS_EMP (EMP_ID integer primary key, EMP_NAME text);
create table G_MACHINE_STATUS (MACHINE_ID integer, CURRENT_STATUS_ID integer, STATUS_UPDATE_TIME date, STATUS_NOTE text,
    UPDATE_USERID integer, DOWN_STATUS text);
create table G_MACHINE_LAYOUT (MACHINE_ID integer, MACHINE_LOC text, LEFT integer, TOP integer, WIDTH integer, HEIGHT integer, IMAGE_NO text);
create table G_MACHINE_LAYOUT_FILE (MACHINE_LOC text, FILE_NAME text, LAYOUT_FILE blob, UPDATE_USERID text, UPDATE_TIME date);
