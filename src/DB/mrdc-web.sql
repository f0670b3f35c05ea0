-- The mrdc-web database that DBGenerics connects to: one table for each model, one column for each property.
CREATE DATABASE IF NOT EXISTS `mrdc-web`;
USE `mrdc-web`;

CREATE TABLE IF NOT EXISTS rdc_user (
    id INT AUTO_INCREMENT PRIMARY KEY,
    uid VARCHAR(255),
    email VARCHAR(255),
    pass VARCHAR(255),
    create_time DATETIME,
    status INT
);

CREATE TABLE IF NOT EXISTS order_log (
    id INT AUTO_INCREMENT PRIMARY KEY,
    uid VARCHAR(255),
    create_time DATETIME,
    amount VARCHAR(255),
    currenty VARCHAR(255),
    item_name VARCHAR(255),
    item_number VARCHAR(255),
    status VARCHAR(255),
    order_id VARCHAR(255),
    pay_method VARCHAR(255),
    pay_mode VARCHAR(255),
    user_id INT
);

CREATE TABLE IF NOT EXISTS sys_serial_number (
    id INT AUTO_INCREMENT PRIMARY KEY,
    number VARCHAR(255),
    account_type VARCHAR(255),
    full_name VARCHAR(255),
    country VARCHAR(255),
    city VARCHAR(255),
    email VARCHAR(255),
    pay_time VARCHAR(255),
    pay_method VARCHAR(255),
    order_sn VARCHAR(255),
    create_time VARCHAR(255),
    status INT,
    end_time VARCHAR(255),
    last_update_time VARCHAR(255),
    pay_mode VARCHAR(255),
    order_id VARCHAR(255),
    user_id INT,
    is_active INT
);

CREATE TABLE IF NOT EXISTS order_paypal_v2 (
    id INT AUTO_INCREMENT PRIMARY KEY,
    uid VARCHAR(255),
    create_time VARCHAR(255),
    paypal_create_time VARCHAR(255),
    order_id VARCHAR(255),
    intent VARCHAR(255),
    payer_email VARCHAR(255),
    payer_payer_id VARCHAR(255),
    status VARCHAR(255),
    update_time VARCHAR(255),
    purchase_currency VARCHAR(255),
    purchase_amount VARCHAR(255),
    json_str TEXT,
    pay_mode VARCHAR(255),
    user_id INT
);
