-- Schema of the bundled content database draleviaData.db (the copy the platform hands out on first
-- use and on OverwriteDb): the tables CachedDataContext maps, empty, as EF Core creates them, with
-- user_version set to AppConfiguration.LatestDBVersion (config.json).
CREATE TABLE "CachedItems" (
    "ItemId" TEXT NOT NULL CONSTRAINT "PK_CachedItems" PRIMARY KEY,
    "Language" TEXT NULL,
    "Revision" TEXT NULL,
    "Content" TEXT NULL
);

CREATE TABLE "CachedMediaItems" (
    "ItemId" TEXT NOT NULL CONSTRAINT "PK_CachedMediaItems" PRIMARY KEY,
    "Language" TEXT NULL,
    "Revision" TEXT NULL,
    "MediaData" BLOB NULL,
    "MediaType" TEXT NULL
);

CREATE TABLE "SitecoreItemsConfig" (
    "ViewModelName" TEXT NOT NULL CONSTRAINT "PK_SitecoreItemsConfig" PRIMARY KEY,
    "Guid" TEXT NULL
);

PRAGMA user_version = 1;
